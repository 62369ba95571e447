/*
 * Event under EventID.ArenaPlayBegin that carries one arena id in the property bag under
 * "arena_id", which the arena_id getter reads back as an int.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventArenaPlayBegin : GameEvent
    {
        public int arena_id
        {
            get
            {
                return GetProperty("arena_id").ToInt();
            }
        }

        public EventArenaPlayBegin(uint arena_id)
            : base(EventID.ArenaPlayBegin)
        {
            SetProperty("arena_id", arena_id);
        }
    }
}
