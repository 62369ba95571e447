/*
 * Event under EventID.MatchExit that carries one role value in a public field rather than in the
 * property bag.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchExit : GameEvent
    {
        public uint role;

        public EventMatchExit(uint role)
            : base(EventID.MatchExit)
        {
            this.role = role;
        }
    }

}
