/*
 * Event keeps its id and its remote flag as entries in the inherited property set, under the keys
 * "EventID" and "Remote". Both setters are private, so the values are fixed by the constructors.
 */
using Newtonsoft.Json;

namespace Cafe.Core
{
    public class Event : PropertySet, IEvent
    {
        public Event(int eventId)
        {
            EventId = eventId;
        }

        public Event(int evnetId, bool remote)
        {
            EventId = evnetId;
            Remote = remote;
        }

                public int EventId
        {
            get
            {
                return GetProperty("EventID").ToInt();
            }
            private set
            {
                SetProperty("EventID", value);
            }
        }

        public bool Remote//远程/本地,默认false本地
        {
            get
            {
                return GetProperty("Remote").ToInt() > 0;
            }
            private set
            {
                // Stored as 1 or 0, and read back as true when greater than zero.
                SetProperty("Remote", value?1:0);
            }
        }
    }
}
