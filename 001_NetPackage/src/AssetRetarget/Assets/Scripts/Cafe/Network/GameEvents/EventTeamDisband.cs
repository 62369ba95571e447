/*
 * Event under EventID.TeamDisband that stores a role id under the key "TeamDisband".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventTeamDisband : GameEvent
    {
        public EventTeamDisband(uint roleid) :
            base(EventID.TeamDisband)
		{
            SetProperty("TeamDisband", roleid);
		}
    }
}
