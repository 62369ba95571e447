/*
 * Row type for table w_stone_inlay: an id and three inlay_attr_type columns.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_stone_inlay")]
	public class w_stone_inlay : QueryHelper<w_stone_inlay>
	{
		public uint id
		{get; set;}
		public uint inlay_attr_type1
		{get; set;}
		public uint inlay_attr_type2
		{get; set;}
		public uint inlay_attr_type3
		{get; set;}
	}
}
