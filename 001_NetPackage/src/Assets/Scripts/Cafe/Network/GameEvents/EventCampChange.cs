/*
 * Event under EventID.CampChange that carries a camp type, camp id and role id in the property
 * bag.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
	public class EventCampChange:GameEvent
	{
		public uint CampType
		{
            get
            {
                return GetProperty("CampType").ToUInt();
            }
		}
		public uint CampId
		{
            get
            {
                // The key is "CampID" with a capital ID, matching the constructor rather than the
                // property name.
                return GetProperty("CampID").ToUInt();
            }
		}
		public uint RoleId
		{
            get
            {
                return GetProperty("RoleId").ToUInt();
            }
		}
		public EventCampChange(uint camptype,uint campId,uint roleid):base(EventID.CampChange)
		{
            SetProperty("CampType",camptype);
            SetProperty("CampID",campId);
            SetProperty("RoleId",roleid);
		}
	}
}
