/*
 * Event under EventID.TeamMatchConfirm that stores a single acknowledgement value under "TeamACK".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventTeamMatchConfirm : GameEvent
    {
        public EventTeamMatchConfirm(uint ack) :
            base(EventID.TeamMatchConfirm)
		{
            SetProperty("TeamACK", ack);
		}
    }
}
