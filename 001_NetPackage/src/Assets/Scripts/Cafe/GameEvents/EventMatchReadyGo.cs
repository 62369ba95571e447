/*
 * Event under EventID.MatchReadyGo that carries one role value in a public field rather than in
 * the property bag.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchReadyGo : GameEvent
    {
        public uint role;

        public EventMatchReadyGo(uint role)
            : base(EventID.MatchReadyGo)
        {
            this.role = role;
        }
    }

}
