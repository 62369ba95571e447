/*
 * Equipments is a 15-slot container that announces each changed slot as EventItemSlotDirty with
 * the Equipments id. It does so after its own PatchSlot writes and when a global ItemPatched or
 * ItemRemoved event names an item it holds.
 */
using Cafe.GameEvents;
using UnityEngine;

namespace Cafe.Model.Inventory
{
    public class Equipments : Container
    {
        public Equipments()
            : base(ID.Equipments)
        {
            PatchCapacity(15);

            GameEvent.Listen(EventID.ItemPatched, OnItemPatched);
            GameEvent.Listen(EventID.ItemRemoved, OnItemRemoved);
        }

        void OnItemPatched(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.Equipments));
            }
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            // The index is read before RemoveItem, so the slot is still known after the item
            // leaves it.
            var index = GetSlotIndex(itemId);
            RemoveItem(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.Equipments));
            }
        }

        public override void PatchSlot(Slot slot, ItemID item)
        {
            base.PatchSlot(slot, item);

            GameEvent.Notify(new EventItemSlotDirty((int)slot, (int)ID.Equipments));
        }
    }
}
