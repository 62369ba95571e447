/*
 * Event under EventID.RoleRevived that carries a revive position. The x and y values are stored
 * under the lowercase keys "x" and "y" and read back as floats by X and Y.
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventRoleRevived : GameEvent
    {
        public float X
        {
            get
            {
                return GetProperty("x").ToFloat();
            }
        }
        public float Y
        {
            get
            {
                return GetProperty("y").ToFloat();
            }
        }
        public EventRoleRevived(float x, float y)
            : base(EventID.RoleRevived)
        {
            SetProperty("x", x);
            SetProperty("y", y);
        }
    }
}
