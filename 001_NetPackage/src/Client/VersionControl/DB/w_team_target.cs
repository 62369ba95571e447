/*
 * Row type for table w_team_target, loaded via QueryAll(); unlike the other row types, its id is a
 * signed int.
 */
using SQLite4Unity3d;

namespace Cafe.DB
{
	[SQLite4Unity3d.Table("w_team_target")]
	public class w_team_target : QueryHelper<w_team_target>
	{
		public int id
		{get; set;}
		public string tag
		{get; set;}
		public string cate
		{get; set;}
		public string name
		{get; set;}
		public string level_id
		{get; set;}
		public int min
		{get; set;}
	}
}
