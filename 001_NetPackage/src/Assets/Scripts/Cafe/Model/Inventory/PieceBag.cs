/*
 * PieceBag is a 150-slot container that reports slot changes as EventItemSlotDirty with the
 * PieceBag id. It does so for its own PatchSlot writes and for global item patch and removal
 * events naming an item it holds, and its listeners are registered with the bag as owner. GetItems
 * returns the items of one category in slot order.
 */
using Cafe.GameEvents;
using UnityEngine;
using System.Collections.Generic;

namespace Cafe.Model.Inventory
{
    public class PieceBag : Container
    {
        public PieceBag()
            : base(ID.PieceBag)
        {
            PatchCapacity(150);

            GameEvent.Listen(this, EventID.ItemPatched, OnItemPatched);
            GameEvent.Listen(this, EventID.ItemRemoved, OnItemRemoved);
        }

        void OnItemPatched(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            int index = GetSlotIndex(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.PieceBag));
            }
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            // The index is taken before RemoveItem, since the id can no longer be found once its
            // slot is cleared.
            var index = GetSlotIndex(itemId);
            RemoveItem(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)ID.PieceBag));
            }
        }

        public override void PatchSlot(Slot slot, ItemID item)
        {
            base.PatchSlot(slot, item);

            GameEvent.Notify(new EventItemSlotDirty((int)slot, (int)ID.PieceBag));
        }

        public List<Item> GetItems(ItemCategory category)
        {
            List<Item> fragmentItems = new List<Item>();
            for (int i = 0; i < this.Capacity; ++i)
            {
                Item item = this.GetSlot((Slot)i);
                // An exact category match is required; a category with no held items yields an
                // empty list.
                if (item != null && item.Category == category)
                {
                    fragmentItems.Add(item);
                }
            }

            return fragmentItems;
        }
    }
}
