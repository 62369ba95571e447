/*
 * Event under EventID.AllyInviteAgree that stores the pass flag, team id and inviter name under
 * InviteResult, TeamID and TeamInviterName.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventAllyInviteAgree : GameEvent
    {
        public EventAllyInviteAgree(uint ispass, uint teamid, string inviterName)
            : base(EventID.AllyInviteAgree)
        {
            SetProperty("InviteResult", ispass);
            SetProperty("TeamID", teamid);
            SetProperty("TeamInviterName", inviterName);

        }
    }

}
