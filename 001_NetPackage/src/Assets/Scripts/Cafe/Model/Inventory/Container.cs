/*
 * Stores item ids in a fixed-length slot array, where a slot is its array position and an id of
 * zero marks it empty. PatchCapacity must size the array before slot writes, lookups or
 * FindOrAddItem run. PatchSlot is the write path that keeps the occupied count current, and
 * FindOrAddItem and RemoveItem both go through it. The two event handlers find an item's slot by
 * its id and announce that slot as dirty, tagged with this container's id.
 */
using System;
using Cafe.GameEvents;
using UnityEngine;
using System.Linq;

namespace Cafe.Model.Inventory
{
    public partial class Container
    {
        public enum ID
        {
            None,
            Equipments,
            Backpack,
            Fashion,
            OtherEquip,
            CarryBag,
            PieceBag,

            /// <summary>
            /// Equals the number of values declared before it, seven.
            /// </summary>
            Count,
        }

        protected ItemID[] _items;
        private ID _id;
        private int _count;

        public ID Id { get { return _id; } }

        public int Count { get { return _count; } }

        public int Capacity { get { return _items == null ? 0 : _items.Length; } }

        public Container(ID id)
        {
            _id = id;
            _count = 0;
        }

        public Item GetSlot(Slot i)
        {
            int ii = (int)i;
            if (_items != null && ii >= 0 && ii < _items.Length)
            {
                ItemID itemId = _items[ii];
                // OtherEquip slots resolve ids through a different lookup from every other
                // container.
                return Id == ID.OtherEquip ? InventorySystem.GetOtherItem(itemId) : InventorySystem.GetItem(itemId);
            }

            return null;
        }

        public void PatchCapacity(int capcity)
        {
            var oldItems = _items;

            _items = new ItemID[capcity];
            if (oldItems != null)
            {
                // Copies only the overlapping prefix: growing from 5 to 8 keeps all five ids and
                // adds three empty slots after them, while shrinking from 5 to 3 drops the last
                // two.
                Array.Copy(oldItems, _items, oldItems.Length > capcity ? capcity : oldItems.Length);
            }
        }

        public virtual void PatchSlot(Slot slot, ItemID item)
        {
            if ((int)slot < _items.Length)
            {
                _items[(int)slot] = item;

                // Recounts every non-zero slot instead of adding or subtracting one, so
                // overwriting a filled slot or clearing an empty one still leaves the count right.
                _count = _items.Where(x => x != 0).Count();
            }
        }

        public int GetSlotIndex(ItemID itemId)
        {
            return Array.IndexOf<ItemID>(_items, itemId);
        }

        public int FindOrAddItem(ItemID itemId)
        {
            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                return index;
            }

            // Takes the lowest empty slot. A result of -1 means the item was absent and no slot
            // was free.
            for (int i = 0; i < _items.Length; ++i)
            {
                if (_items[i] == 0)
                {
                    PatchSlot((Slot)i, itemId);

                    return i;
                }
            }

            return -1;
        }

        public void RemoveItem(ItemID itemId)
        {
            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                PatchSlot((Slot)index, 0);
            }
        }

        public void RemoveAll()
        {
            Array.Clear(_items, 0, _items.Length);
            _count = 0;
        }

        void OnItemPatched(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            var index = GetSlotIndex(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)Id));
            }
        }

        void OnItemRemoved(Cafe.Core.Event e)
        {
            var itemId = (ItemID)e.GetProperty("ItemId").ToUInt64();

            // The index is found before removal, because afterwards the id is no longer in the
            // array.
            var index = GetSlotIndex(itemId);
            RemoveItem(itemId);
            if (index != -1)
            {
                GameEvent.Notify(new EventItemSlotDirty(index, (int)Id));
            }
        }
    }
}
