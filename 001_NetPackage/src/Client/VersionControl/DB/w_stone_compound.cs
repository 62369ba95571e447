/*
 * Row type for table w_stone_compound, loaded via w_stone_compound.QueryAll(). com_need_cnt,
 * need_money and success_rate are signed int, while the other numeric columns are uint.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_stone_compound")]
	public class w_stone_compound : QueryHelper<w_stone_compound>
	{
		public uint id
		{get; set;}
		public string name
		{get; set;}
		public uint level
		{get; set;}
		public uint quality
		{get; set;}
		public uint attr_type
		{get; set;}
		public uint attr_value
		{get; set;}
		public uint com_need_id
		{get; set;}
		public int com_need_cnt
		{get; set;}
		public int need_money
		{get; set;}
		public int success_rate
		{get; set;}
	}
}
