using Cafe.Core;
using Cafe.Character;

namespace Cafe.GameEvents
{
    public class EventGameUnitTargetChanged : GameEvent
    {
        public EventGameUnitTargetChanged(EventID id,GameUnit gameUnit, GameUnit  targetUnit)
            : base(id)
        {
            UnitId = gameUnit.UnitId;
            TargetUnitId = targetUnit.UnitId;
        }
        public Character.UnitID UnitId
        {
            get
            {
                return (Character.UnitID)GetProperty("UnitId").ToUInt();
            }
			private set
			{
				SetProperty("UnitId", (int)(uint)value);
			}
        }
        public Character.GameUnit gameUnit
        {
            get
            {
                return Character.GameUnit.GetGameUnit(UnitId);
            }
        }
        public Character.UnitID TargetUnitId
        {
            get
            {
                return (Character.UnitID)GetProperty("TargetUnitId").ToUInt();
            }
			private set
			{
				SetProperty("TargetUnitId", (uint)value);
			}
        }
        public Character.GameUnit targetUnit
        {
            get
            {
                return Character.GameUnit.GetGameUnit(TargetUnitId);
            }
        }
    }
}
