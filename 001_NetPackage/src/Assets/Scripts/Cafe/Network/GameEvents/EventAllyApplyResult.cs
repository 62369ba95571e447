/*
 * Event raised under EventID.AllyApplyAgree that stores the pass flag, team id and role name under
 * ApplyResult, TeamId and RoleName.
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventAllyApplyResult :GameEvent
    {
        public EventAllyApplyResult(uint ispass,uint team_id, string rolename ): base(Cafe.EventID.AllyApplyAgree)
        {
            SetProperty("ApplyResult", ispass);
            SetProperty("TeamId", team_id);
            SetProperty("RoleName", rolename);
			
        }
    }

}
