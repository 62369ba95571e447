/*
 * Event under EventID.MessageTip that carries one tip id, stored under "id" and read back through
 * the Id property.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventMessageTip : GameEvent
    {
        public int Id
        {
            get
            {
                return GetProperty("id").ToInt();
            }
        }

        public EventMessageTip(int id)
            : base(EventID.MessageTip)
        {
            SetProperty("id", id);
        }
    }
}
