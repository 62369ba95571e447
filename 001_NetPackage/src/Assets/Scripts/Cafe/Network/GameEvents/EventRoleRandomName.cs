/*
 * Event under EventID.RoleRandomName that carries a name split into last and first parts, stored
 * under "last_name" and "first_name".
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventRoleRandomName : GameEvent
    {
        public string last_name
        {
            get
            {
                // The value is read back with ToString, and both properties also have public
                // setters that write the same keys.
                return GetProperty("last_name").ToString();
            }
            set
            {
                SetProperty("last_name", value);
            }
        }
        public string first_name
        {
            get
            {
                return GetProperty("first_name").ToString();
            }
            set
            {
                SetProperty("first_name", value);
            }
        }
        public EventRoleRandomName(string last_name, string first_name)
            : base(EventID.RoleRandomName)
        {
            this.last_name = last_name;
            this.first_name = first_name;
        }
    }
}
