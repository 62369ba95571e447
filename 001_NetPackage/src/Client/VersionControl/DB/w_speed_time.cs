/*
 * Row type for table w_speed_time: an id and a time value.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_speed_time")]
	public class w_speed_time : QueryHelper<w_speed_time>
	{
		public uint id
		{get; set;}
		public uint time
		{get; set;}
	}
}
