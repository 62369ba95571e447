/*
 * Event under EventID.AllyQuit that carries a team id and a role name, both stored in the property
 * bag under TeamId and RoleName and read back by same-named properties.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
	public class EventAllyQuit:GameEvent
	{
		public uint TeamId
		{
            get
            {
                return GetProperty("TeamId").ToUInt();
            }
		}
        public string RoleName
        {
            get
            {
                return GetProperty("RoleName").ToString();
            }
        }
		public EventAllyQuit(uint teamId,string roleName)
			:base(EventID.AllyQuit)
        {
            SetProperty("TeamId",teamId);
            SetProperty("RoleName",roleName);
		}
	}
}
