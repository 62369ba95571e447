/*
 * Event under EventID.TeamMatch that stores target, match id and ticket under TeamTarget,
 * TeamMatchResult and TeamTicket respectively.
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventTeamMatch : GameEvent
    {
        public EventTeamMatch(uint target,uint matchid,uint ticket) :
            base(EventID.TeamMatch)
		{
            SetProperty("TeamTarget", target);
            SetProperty("TeamMatchResult", matchid);
            SetProperty("TeamTicket", ticket);
		}
    }
}
