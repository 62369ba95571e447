/*
 * Event under EventID.AllyDisband that carries one role name under "RoleName", read back with
 * ToString by the RoleName property.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
	public class EventAllyDisband:GameEvent
	{
        public string RoleName
        {
            get
            {
                return GetProperty("RoleName").ToString();
            }
        }
		public EventAllyDisband(string roleName)
			:base(EventID.AllyDisband)
		{
			SetProperty("RoleName",roleName);
		}
	}
}
