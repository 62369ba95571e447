/*
 * OtherEquipments is a 15-slot container whose event handlers and PatchSlot override add nothing,
 * so unlike the other bags it raises no slot notifications. GetItems returns every occupied slot's
 * Item in slot order.
 */
using Cafe.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace Cafe.Model.Inventory
{
    public class OtherEquipments : Container
    {
        public OtherEquipments()
            : base(ID.OtherEquip)
        {
            PatchCapacity(15);

            GameEvent.Listen(EventID.ItemPatched, OnItemPatched);
            GameEvent.Listen(EventID.ItemRemoved, OnItemRemoved);

        }

        void OnItemPatched(Cafe.Core.Event e)
        {
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
        }

        public override void PatchSlot(Slot slot, ItemID item)
        {
            base.PatchSlot(slot, item);
        }

        public List<Item> GetItems()
        {
            List<Item> items = new List<Item>();
            for (int i = 0; i < this.Capacity; ++i)
            {
                // GetSlot resolves through InventorySystem, so slots whose id yields no Item are
                // skipped along with empty ones.
                Item item = this.GetSlot((Slot)i);
                if (item != null)
                {
                    items.Add(item);
                }
            }

            return items;
        }
    }
}
