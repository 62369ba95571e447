/*
 * Row type for table w_skill_upgrade, loaded with w_skill_upgrade.QueryAll(); up_need_item and tag
 * stay raw strings.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_skill_upgrade")]
	public class w_skill_upgrade : QueryHelper<w_skill_upgrade>
	{
		public uint id
		{get; set;}
		public uint upgrade_id
		{get; set;}
		public uint exp
		{get; set;}
		public uint up_manual
		{get; set;}
		public uint up_need_virtue
		{get; set;}
		public uint up_need_coin
		{get; set;}
		public string up_need_item
		{get; set;}
		public string tag
		{get; set;}
	}
}
