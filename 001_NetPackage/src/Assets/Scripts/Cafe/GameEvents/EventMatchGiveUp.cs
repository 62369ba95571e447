/*
 * Event under EventID.MatchGiveUp that carries one role value in a public field rather than in the
 * property bag.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchGiveUp : GameEvent
    {
        public uint role;

        public EventMatchGiveUp(uint role)
            : base(EventID.MatchGiveUp)
        {
            this.role = role;
        }
    }

}
