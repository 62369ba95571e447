/*
 * Row type for table w_skill_virtue; each property maps to the column of the same name and is
 * loaded via QueryAll().
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_skill_virtue")]
	public class w_skill_virtue : QueryHelper<w_skill_virtue>
	{
		public uint id
		{get; set;}
		public uint virtue_start
		{get; set;}
		public uint virtue_end
		{get; set;}
		public uint virtue_cost
		{get; set;}
		public uint coin_cost
		{get; set;}
		public string desc
		{get; set;}
	}
}
