/*
 * Event under EventID.MatchTake that holds public fields. The constructor's mode and count
 * arguments land in match_mode and seat_count, while ticket and target keep their names.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchTake : GameEvent
    {
        public uint ticket;
        public uint target;
        public uint match_mode;
        public byte seat_count;

        public EventMatchTake(uint ticket, uint target, uint mode, byte count)
            : base(EventID.MatchTake)
        {
            this.ticket = ticket;
            this.target = target;
            this.match_mode = mode;
            this.seat_count = count;
        }
    }

}
