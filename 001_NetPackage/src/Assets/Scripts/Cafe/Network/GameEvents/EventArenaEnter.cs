/*
 * Event under EventID.ArenaEnter that carries a unit id and an integer x, y position.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventArenaEnter : GameEvent
    {
        public uint unit_id
        {
            get
            {
                return GetProperty("unit_id").ToUInt();
            }
            // The public setters write the same keys the getters read, so values can be changed
            // after construction and GetProperty sees the change.
            set
            {
                SetProperty("unit_id", value);
            }
        }

        public int x
        {
            get
            {
                return GetProperty("x").ToInt();
            }
            set
            {
                SetProperty("x", value);
            }
        }

        public int y
        {
            get
            {
                return GetProperty("y").ToInt();
            }
            set
            {
                SetProperty("y", value);
            }
        }

        public EventArenaEnter(uint unit_id,int x, int y)
            : base(EventID.ArenaEnter)
        {
            this.unit_id = unit_id;
            this.x = x;
            this.y = y;
        }
    }
}
