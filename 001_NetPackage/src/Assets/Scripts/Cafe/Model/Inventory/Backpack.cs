/*
 * Backpack is a 150-slot container that reports slot changes as EventItemSlotDirty tagged with the
 * Backpack id. It reacts to global ItemPatched and ItemRemoved events by locating the item's slot.
 * Its PatchSlot override notifies after every base write, including the writes made by
 * FindOrAddItem and RemoveItem. GetItems lists occupied slots filtered by item kind.
 */
using Cafe.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace Cafe.Model.Inventory
{
    public class Backpack : Container
    {
        public enum Filter
        {
            All = 0,
            Equipments = 1,
            Goods = 2,
            Materials = 3,
            Max = 4,
        }

        public Backpack()
            :base(ID.Backpack)
        {
            PatchCapacity(150);

            GameEvent.Listen(EventID.ItemPatched, OnItemPatched);
            GameEvent.Listen(EventID.ItemRemoved, OnItemRemoved);
        }

        void OnItemPatched(Cafe.Core.Event e)
        {
            // Events carry the item id under "ItemId" as a 64-bit value.
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.Backpack));
            }
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            // The index is taken before RemoveItem clears the slot, because afterwards
            // GetSlotIndex would no longer find the item.
            var index = GetSlotIndex(itemId);
            RemoveItem(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.Backpack));
            }
        }

        public override void PatchSlot(Slot slot, ItemID item)
        {
            base.PatchSlot(slot, item);

            GameEvent.Notify(new EventItemSlotDirty((int)slot, (int)ID.Backpack));
        }

        public List<Item> GetItems(Backpack.Filter filter)
        {
            List<Item> equips = new List<Item>();
            for (int i = 0; i < this.Capacity; ++i)
            {
                Item item = this.GetSlot((Slot)i);
                // Filter.Max matches no branch, so it returns an empty list; results keep slot
                // order.
                if (item != null && ((filter == Filter.All) || 
                    (filter == Filter.Equipments && item.GetProto().IsEquip()) ||
                    (filter == Filter.Goods && item.GetProto().IsGoods()) ||
                    (filter == Filter.Materials && item.GetProto().IsMaterial())))
                {
                    equips.Add(item);
                }
            }

            return equips;
        }
    }
}
