/*
 * Event under EventID.ArenaPlayEnd that carries one arena id in the property bag under "arena_id",
 * which the arena_id getter reads back as an int.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventArenaPlayEnd : GameEvent
    {
        public int arena_id
        {
            get
            {
                return GetProperty("arena_id").ToInt();
            }
        }

        public EventArenaPlayEnd(uint arena_id)
            : base(EventID.ArenaPlayEnd)
        {
            SetProperty("arena_id", arena_id);
        }
    }
}
