/*
 * Payload-free event that only signals EventID.BackpackItem.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventBackpackItem : GameEvent
    {
        public EventBackpackItem()
            : base(EventID.BackpackItem)
        {
        }
    }

}
