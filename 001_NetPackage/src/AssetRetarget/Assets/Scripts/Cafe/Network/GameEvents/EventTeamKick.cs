/*
 * Event under EventID.TeamKick that stores a role id under the key "TeamKick".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventTeamKick : GameEvent
    {
        public EventTeamKick(uint roleid) :
            base(EventID.TeamKick)
		{
            SetProperty("TeamKick", roleid);
		}
    }
}
