/*
 * CarryBag is a 200-slot container. Like the other bags, it turns item patches, removals and its
 * own slot writes into EventItemSlotDirty tagged with the CarryBag id, and its listeners are
 * registered with the bag as owner.
 */
using Cafe.GameEvents;
using UnityEngine;

namespace Cafe.Model.Inventory
{
    public class CarryBag : Container
    {
        public CarryBag()
            : base(ID.CarryBag)
        {
            PatchCapacity(200);

            GameEvent.Listen(this, EventID.ItemPatched, OnItemPatched);
            GameEvent.Listen(this, EventID.ItemRemoved, OnItemRemoved);
        }

        void OnItemPatched(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.CarryBag));
            }
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            // The index is captured before RemoveItem, because the cleared slot could no longer be
            // found afterwards.
            var index  = GetSlotIndex(itemId);
            RemoveItem(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.CarryBag));
            }
        }

        public override void PatchSlot(Slot slot, ItemID item)
        {
            base.PatchSlot(slot, item);

            GameEvent.Notify(new EventItemSlotDirty((int)slot, (int)ID.CarryBag));
        }

        public ItemID GetItems(int index)
        {
            // Returns the raw id stored at the index, which is 0 for an empty slot; an index
            // outside the capacity throws IndexOutOfRangeException.
            return _items[index];
        }
    }
}
