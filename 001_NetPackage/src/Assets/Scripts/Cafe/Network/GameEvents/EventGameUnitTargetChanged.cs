/*
 * Target-change event whose EventID is chosen by the caller, so one class can carry several ids.
 * It stores only the two unit ids and resolves gameUnit and targetUnit through
 * GameUnit.GetGameUnit on each access, without caching the objects.
 */
using Cafe.Core;
using Cafe.Character;

namespace Cafe.GameEvents
{
    public class EventGameUnitTargetChanged : GameEvent
    {
        public EventGameUnitTargetChanged(EventID id,GameUnit gameUnit, GameUnit  targetUnit)
            : base(id)
        {
            // Both units are dereferenced here, so neither argument may be null.
            UnitId = gameUnit.UnitId;
            TargetUnitId = targetUnit.UnitId;
        }
        public UnitID UnitId
        {
            get
            {
                return (UnitID)GetProperty("UnitId").ToUInt();
            }
			private set
			{
				SetProperty("UnitId", (int)(uint)value);
			}
        }
        public GameUnit gameUnit
        {
            get
            {
                return GameUnit.GetGameUnit(UnitId);
            }
        }
        public UnitID TargetUnitId
        {
            get
            {
                return (UnitID)GetProperty("TargetUnitId").ToUInt();
            }
			private set
			{
				SetProperty("TargetUnitId", (uint)value);
			}
        }
        public GameUnit targetUnit
        {
            get
            {
                return GameUnit.GetGameUnit(TargetUnitId);
            }
        }
    }
}
