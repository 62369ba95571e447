/*
 * Event under EventID.GetRoleBrief that stores the requested role id under "BriefRoleId".
 */
using Cafe.Core;
namespace Cafe.GameEvents
{
    public class EventGetRoleBrief : GameEvent
    {
        public EventGetRoleBrief(int roleId)
            : base(EventID.GetRoleBrief)
        {
            SetProperty("BriefRoleId", roleId);
        }
    }
}
