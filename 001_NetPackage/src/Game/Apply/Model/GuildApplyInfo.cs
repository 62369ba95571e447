/*
 * Holds a single RoleID, with no other state or logic.
 */
namespace Cafe.Model
{
	public class GuildApplyInfo
	{
		public RoleID RoleId
		{
			get;
			set;
		}
	}
}
