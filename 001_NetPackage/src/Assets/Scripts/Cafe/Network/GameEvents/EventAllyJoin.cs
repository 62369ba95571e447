/*
 * Event under EventID.AllyJoin that carries the joining role's name and id. The id is stored under
 * "JoinRoleId", so the RoleId getter reads that key rather than "RoleId".
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventAllyJoin : GameEvent
    {
        public string RoleName
        {
            get
            {
                return GetProperty("RoleName").ToString();
            }
        }
        public uint RoleId
        {
            get
            {
                return GetProperty("JoinRoleId").ToUInt();
            }
        }
        public EventAllyJoin(string roleName,uint roleid):base(EventID.AllyJoin)
        {
            SetProperty("RoleName", roleName);
            SetProperty("JoinRoleId", roleid);
        }
    }
}
