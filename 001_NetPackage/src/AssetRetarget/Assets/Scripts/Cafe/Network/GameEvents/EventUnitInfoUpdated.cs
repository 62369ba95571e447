/*
 * Event under EventID.UnitInfoUpdated that names one updated unit. The id is stored under "unitId"
 * and read back by the unitId property.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventUnitInfoUpdated : GameEvent
    {
        public EventUnitInfoUpdated(uint unitId)
            : base(EventID.UnitInfoUpdated)
        {
            SetProperty("unitId", unitId);
        }

        public uint unitId
        {
            get
            {
                return GetProperty("unitId").ToUInt();
            }
        }
    }
}
