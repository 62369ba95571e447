/*
 * Row type for table s_goods; properties match its columns by name, and s_goods.QueryAll() loads
 * every row.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("s_goods")]
	public class s_goods : QueryHelper<s_goods>
	{
		public uint id
		{get; set;}
		public string name
		{get; set;}
		public string quality
		{get; set;}
		public string icon
		{get; set;}
		public uint item
		{get; set;}
		public uint count
		{get; set;}
		public uint price
		{get; set;}
	}
}
