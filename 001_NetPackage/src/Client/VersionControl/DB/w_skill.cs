/*
 * Row type for table w_skill, loaded with w_skill.QueryAll(). Both loaders map columns to
 * properties by exact name, so renaming a property breaks its column link. The reflection loader
 * also needs a column of the same name for every property here.
 */
namespace Cafe.DB
{

	[SQLite4Unity3d.Table("w_skill")]
	public class w_skill : QueryHelper<w_skill>
	{
		public uint id
		{get; set;}
		public string name
		{get; set;}
		public string keyname
		{get; set;}
		/// <summary>
		/// atk_type, the iff_ and qi_ columns and hit_sound_5 are signed int, unlike the
		/// neighbouring uint columns, so they can hold negative values.
		/// </summary>
		public int atk_type
		{get; set;}
		public int iff_self
		{get; set;}
		public int iff_friend
		{get; set;}
		public int iff_neutral
		{get; set;}
		public int iff_foe
		{get; set;}
		public uint category
		{get; set;}
		public uint level
		{get; set;}
		public uint energy
		{get; set;}
		public uint attack_delta
		{get; set;}
		public uint dodge
		{get; set;}
		public uint hit
		{get; set;}
		public uint critical
		{get; set;}
		public uint atk
		{get; set;}
		public uint def
		{get; set;}
		public int qi_atk
		{get; set;}
		public int qi_def
		{get; set;}
		public string effect
		{get; set;}
		public string effect_fly
		{get; set;}
		public string effect_hit
		{get; set;}
		public uint shape
		{get; set;}
		public uint range
		{get; set;}
		public uint affect_min_range
		{get; set;}
		public uint affect_max_range
		{get; set;}
		public uint cooldown
		{get; set;}
		public uint duration
		{get; set;}
		public uint consume_body_hp_per_attack
		{get; set;}
		public uint consume_body_hp_per_second
		{get; set;}
		public uint regerate_hp_per_second
		{get; set;}
		public uint trigger_rate
		{get; set;}
		public uint trigger_body_hp_rate
		{get; set;}
		public uint absorb_body_hp_rate
		{get; set;}
		public uint attack_bonus_rate
		{get; set;}
		public uint stun_time
		{get; set;}
		public uint combo
		{get; set;}
		/// <summary>
		/// learn_npc_id and spawn_npcs are strings, so their text is kept as stored, with no
		/// parsing here.
		/// </summary>
		public string learn_npc_id
		{get; set;}
		public string spawn_npcs
		{get; set;}
		public string icon
		{get; set;}
		/// <summary>
		/// hit_sound_1 to hit_sound_4 are numbers, while sound_hit and sound_miss further down are
		/// strings.
		/// </summary>
		public uint hit_sound_1
		{get; set;}
		public uint hit_sound_2
		{get; set;}
		public uint hit_sound_3
		{get; set;}
		public uint hit_sound_4
		{get; set;}
		public int hit_sound_5
		{get; set;}
		public string miss_sound
		{get; set;}
		public string sound_event_start
		{get; set;}
		public string sound_event_end
		{get; set;}
		public string brief
		{get; set;}
		public uint cost_virtue
		{get; set;}
		public uint cost_copper
		{get; set;}
		public string sound_hit
		{get; set;}
		public string sound_miss
		{get; set;}
		public string desc
		{get; set;}
		public string buff
		{get; set;}
		public string cd_channel
		{get; set;}
	}
}
