/*
 * Event under EventID.TeamQuit that stores a role id under the key "TeamQuit".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventTeamQuit : GameEvent
    {
        public EventTeamQuit(uint roleid) :
            base(EventID.TeamQuit)
		{
            SetProperty("TeamQuit", roleid);
		}
    }
}
