/*
 * Event under EventID.UnitMagicUpdated that pairs a unit id with a magic id. Both are stored in
 * the property bag under "unit_id" and "magic_id" and exposed as read-only uint properties.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventUnitMagicUpdated : GameEvent
    {
        public uint unit_id
        {
            get
            {
                return GetProperty("unit_id").ToUInt();
            }
        }

        public uint magic_id
        {
            get
            {
                return GetProperty("magic_id").ToUInt();
            }
        }

        public EventUnitMagicUpdated(uint unit_id, uint magic_id)
            : base(EventID.UnitMagicUpdated)
        {
            SetProperty("unit_id", unit_id);
            SetProperty("magic_id", magic_id);
        }
    }
}
