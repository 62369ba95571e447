/*
 * Event under EventID.LootPicked that describes a picked-up loot item. Every value lives in the
 * property bag, and the typed properties only wrap GetProperty and SetProperty with matching keys.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventLootPicked : GameEvent
    {
        public uint unit_id
        {
            get
            {
                return GetProperty("unit_id").ToUInt();
            }
            // The setter is private, so only the constructor fixes the value. It writes the same
            // key the getter reads, so listeners may use either this property or
            // GetProperty("unit_id").
            private set
            {
                SetProperty("unit_id", value);
            }
        }

        public uint item_id
        {
            get
            {
                return GetProperty("item_id").ToUInt();
            }
            private set
            {
                SetProperty("item_id", value);
            }
        }

        public uint item_cnt
        {
            get
            {
                return GetProperty("item_cnt").ToUInt();
            }
            private set
            {
                SetProperty("item_cnt", value);
            }
        }

        public EventLootPicked(uint unit_id, uint item_id, uint item_cnt)
            : base(EventID.LootPicked)
        {
            this.unit_id = unit_id;
            this.item_id = item_id;
            this.item_cnt = item_cnt;
        }
    }
}
