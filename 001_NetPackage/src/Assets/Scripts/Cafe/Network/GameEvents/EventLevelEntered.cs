/*
 * Event under EventID.LevelEntered that carries a level id and a countdown, both held in the
 * property bag under LevelId and Countdown.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventLevelEntered
        :GameEvent
    {
        public uint LevelId
        {
            get
            {
                return GetProperty("LevelId").ToUInt();
            }
            // The setters are private, which keeps the values fixed after the constructor while
            // still writing the keys the getters read.
            private set
            {
                SetProperty("LevelId", value);
            }
        }
        public uint Countdown
        {
            get
            {
                return GetProperty("Countdown").ToUInt();
            }
            private set
            {
                SetProperty("Countdown", value);
            }
        }
        public EventLevelEntered(uint levelId,uint countdown):base(EventID.LevelEntered)
        {
            LevelId = levelId;
            Countdown = countdown;
        }
    }
}
