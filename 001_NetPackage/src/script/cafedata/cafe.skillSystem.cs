/*
 * Loads skill, experience, virtue and upgrade tables from the database into lookup dictionaries,
 * then keeps the player's learned-skill records current from server messages. Initialize loads the
 * tables, registers the network handlers and seeds a zero-experience record for each role-skill
 * prototype; list, notify and upgrade messages then overwrite those records through
 * PatchSkillInfo. Learned records are keyed by a base id with the last two digits cleared, so each
 * skill family holds one record whose own Id carries the level. Public queries read the
 * dictionaries of the singleton Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Cafe;
using Cafe.Core;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.GameEvents;

namespace Cafe
{
	public class SkillSystem : GameSystem.Singleton<SkillSystem>
	{
		/// <summary>
		/// Prototypes keyed by full id, which includes the level digits; filled by LoadTable.
		/// </summary>
		private Dictionary<WSkillPrototype.ID, WSkillPrototype> _wskills = new Dictionary<WSkillPrototype.ID, WSkillPrototype>();
		/// <summary>
		/// Experience rows keyed by level; GetCurLevelExp reads from it and GetLevelMax counts it.
		/// </summary>
		private Dictionary<WExp.ID, WExp> expList = new Dictionary<WExp.ID, WExp>();
		/// <summary>
		/// Learned records keyed by family base id, not full id; the stored SkillInfo.Id says which
		/// level of the family is held.
		/// </summary>
		private Dictionary<WSkillPrototype.ID, SkillInfo> _skillInfos = new Dictionary<WSkillPrototype.ID, SkillInfo>();
		private Dictionary<SkillAffect.ID, SkillAffect> _skillAffects = new Dictionary<SkillAffect.ID, SkillAffect>();
		/// <summary>
		/// Virtue bands with inclusive VirtueStart and VirtueEnd bounds, scanned by GetSkillVirtue
		/// and GetMaxVirtue.
		/// </summary>
		private Dictionary<WSkillVirtue.ID, WSkillVirtue> _skillVirtues = new Dictionary<WSkillVirtue.ID, WSkillVirtue>();
		private Dictionary<WSkillPrototype.ID, WSkillUpgrade> _skillUpgrades = new Dictionary<WSkillPrototype.ID, WSkillUpgrade>();
		/// <summary>
		/// Holds is_last from the most recent get_magic_list_rsp; nonzero means the previous list
		/// finished, so the next response starts a fresh list.
		/// </summary>
		private int _endSkillListFlag = 0;

		public override void Initialize()
		{
			base.Initialize();
			// Must run before the seeding loop, which reads _wskills; LoadTable also clears
			// _skillInfos.
			LoadTable();
			Net.Listen( this, ID.get_magic_list_rsp, get_magic_list_rsp );
			Net.Listen( this, ID.notify_magic_list, notify_magic_list );
			Net.Listen( this, ID.notify_cur_magic_rsp, notify_cur_magic_rsp );
			Net.Listen( this, ID.notify_unit_mod_magic_rsp, notify_unit_mod_magic_rsp );
			Net.Listen( this, ID.magic_upgrade_rsp, magic_upgrade_rsp );
			Net.Listen( this, ID.magic_virtue_upgrade_rsp, magic_virtue_upgrade_rsp );
			// Families share a base id, so when a family has several levels in this category
			// range, the last prototype enumerated is the one kept.
			foreach( WSkillPrototype proto in _wskills.Values )
			{
				if ( ( proto.Category >= WSkillPrototype.SkillCategory.RoleSkillStart ) && ( proto.Category <= WSkillPrototype.SkillCategory.RoleSkillEnd ) )
				{
					PatchSkillInfo( new SkillInfo(){ Id = proto.Id, Exp = 0 } );
				}
			}
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
			// Removes every handler registered for this instance in Initialize.
			Net.Unlisten( this );
		}

		public override void Update( float delta )
		{
			base.Update( delta );
		}

		public WSkillPrototype GetWSkillPrototype( WSkillPrototype.ID id )
		{
			// Returns null for an id not in the loaded table.
			return Current._wskills.ContainsKey( id ) ? Current._wskills[ id ] : null;
		}

		public WSkillPrototype[] GetWSkillPrototypes()
		{
			return Current._wskills.Values.ToArray();
		}

		public WSkillPrototype[] GetWSkillPrototypesByType( WSkillPrototype.SkillCategory type )
		{
			return Current._wskills.Values.Where( x => x.Category == type ).ToArray();
		}

		public WSkillPrototype[] GetWSkillPrototypes( WSkillPrototype.SkillCategory type, uint level )
		{
			return Current._wskills.Values.Where( x => x.Category == type && x.Level == level ).ToArray();
		}

		public WSkillVirtue GetSkillVirtue( uint virtue )
		{
			// Picks the first band in enumeration order whose inclusive range holds virtue; with
			// bands 0-99 and 100-199, virtue 100 gives the second band, and a value outside every
			// band gives null.
			WSkillVirtue[] values = Current._skillVirtues.Values.Where( x => virtue >= x.VirtueStart && virtue <= x.VirtueEnd ).ToArray();
			return ( values != null && values.Length > 0 ) ? values[ 0 ] : null;
		}

		public uint GetMaxVirtue()
		{
			// Takes the upper bound of the last band in enumeration order; with no bands loaded,
			// Last throws InvalidOperationException.
			return Current._skillVirtues.Last().Value.VirtueEnd;
		}

		public WSkillUpgrade GetSkillUpgrade( WSkillPrototype.ID skillId )
		{
			// Keyed by the exact skill id, not the family base id.
			return _skillUpgrades.ContainsKey( skillId ) ? _skillUpgrades[ skillId ] : null;
		}

		public SkillInfo[] GetProtoSkillInfos()
		{
			// Returns every learned record, the same result as GetSkillInfos().
			return GetSkillInfos();
		}

		public void SendGetSkillListReq()
		{
			// The reply may arrive as several get_magic_list_rsp messages, ending with one whose
			// is_last is nonzero.
			NetSystem.Current.Send( new get_magic_list_req() );
		}

		WSkillPrototype.ID GetSkillBaseId( WSkillPrototype.ID id )
		{
			// Integer division drops the last two digits: id 1205 gives base 1200, and LoadTable
			// sets that prototype's Level to 5.
			return (WSkillPrototype.ID)( ( (uint)id / 100 ) * 100 );
		}

		/// <summary>
		/// Replaces the family's record; EventSkillLevelUp(old, new) is raised only when a record
		/// for the family already exists under a different id, so repeating the same id only
		/// refreshes experience and bonuses. Null input is ignored.
		/// </summary>
		public void PatchSkillInfo( SkillInfo info )
		{
			if ( info == null )
			{
				return ;
			}
			WSkillPrototype.ID baseid = GetSkillBaseId( info.Id );
			if ( _skillInfos.ContainsKey( baseid ) && _skillInfos[ baseid ].Id != info.Id )
			{
				GameEvent.Notify( new EventSkillLevelUp( (uint)_skillInfos[ baseid ].Id, (uint)info.Id ) );
			}
			_skillInfos[ baseid ] = info;
		}

		public void ClearSkillInfos()
		{
			_skillInfos.Clear();
		}

		/// <summary>
		/// Any id in the family finds the record; returns 0 when nothing is learned or the held id
		/// has no prototype.
		/// </summary>
		public uint GetSkillLevel( int skillid )
		{
			uint level = 0;
			SkillInfo info = Current.GetSkillInfo( (WSkillPrototype.ID)skillid );
			if( info != null )
			{
				WSkillPrototype proto = Current.GetWSkillPrototype( info.Id );
				if( proto != null )
				{
					level = proto.Level;
				}
			}
			return level;
		}

		/// <summary>
		/// Returns the Initial value of the row for that level, or 0 when no row exists.
		/// </summary>
		public uint GetCurLevelExp( int level )
		{
			if( expList.ContainsKey( (WExp.ID)level ) )
			{
				return expList[ (WExp.ID)level ].Initial;
			}
			else
			{
				return 0;
			}
		}

		public int GetLevelMax()
		{
			return expList.Count;
		}

		public SkillInfo GetSkillInfo( WSkillPrototype.ID id )
		{
			// Any level's id in a family maps to the same record through the base id.
			WSkillPrototype.ID baseid = GetSkillBaseId( id );
			return _skillInfos.ContainsKey( baseid ) ? _skillInfos[ baseid ] : null;
		}

		public SkillInfo[] GetSkillInfos()
		{
			return _skillInfos.Values.ToArray();
		}

		/// <summary>
		/// Filters by the category of the prototype currently held; records whose id has no
		/// prototype are left out.
		/// </summary>
		public SkillInfo[] GetSkillInfos( WSkillPrototype.SkillCategory category )
		{
			List<SkillInfo> results = new List<SkillInfo>();
			foreach( KeyValuePair<WSkillPrototype.ID, SkillInfo> info in _skillInfos )
			{
				WSkillPrototype proto = GetWSkillPrototype( info.Value.Id );
				if ( proto != null && proto.Category == category )
				{
					results.Add( info.Value );
				}
			}
			return results.ToArray();
		}

		/// <summary>
		/// Static, so it fills the dictionaries of Current; each dictionary is cleared before
		/// refilling, so rerunning it replaces rather than merges.
		/// </summary>
		private static void LoadTable()
		{
			SpeedTimeSet.LoadTable();
			LootSet.LoadTable();
			Current._skillAffects.Clear();
			Current._wskills.Clear();
			Current._skillInfos.Clear();
			Current.expList.Clear();
			foreach ( DB.w_skill skill in QueryHelper<DB.w_skill>.QueryAll() )
			{
				WSkillPrototype sp = new WSkillPrototype();
				sp.Id = (WSkillPrototype.ID)skill.id;
				sp.Name = skill.name;
				sp.AtkType = skill.atk_type;
				sp.IffCate = 0;
				// IffCate is a bitmask: self 0x01, friend 0x02, neutral 0x04, foe 0x08; a skill
				// flagged for friend and foe gets 0x0A.
				if ( skill.iff_self > 0 )
				{
					sp.IffCate |= 0x01;
				}
				if ( skill.iff_friend > 0 )
				{
					sp.IffCate |= 0x02;
				}
				if ( skill.iff_neutral > 0 )
				{
					sp.IffCate |= 0x04;
				}
				if ( skill.iff_foe > 0 )
				{
					sp.IffCate |= 0x08;
				}
				sp.Category = (WSkillPrototype.SkillCategory)skill.category;
				// The last two digits of the id are the level, matching the split in
				// GetSkillBaseId.
				sp.Level = skill.id % 100;
				sp.Energy = skill.energy;
				sp.AttackDelta = skill.attack_delta;
				sp.Dodge = skill.dodge;
				sp.Hit = skill.hit;
				sp.Critical = skill.critical;
				sp.QiAtk = (uint)skill.qi_atk;
				sp.QiDef = (uint)skill.qi_def;
				sp.Atk = skill.atk;
				sp.Def = skill.def;
				sp.Effect = skill.effect;
				sp.EffectFly = skill.effect_fly;
				sp.EffectHit = skill.effect_hit;
				sp.Shape = skill.shape;
				sp.Range = skill.range;
				sp.AffectMinRange = skill.affect_min_range;
				sp.AffectMaxRange = skill.affect_max_range;
				sp.Cooldown = skill.cooldown;
				sp.Duration = skill.duration;
				sp.ConsumeBodyHpPerAttack = skill.consume_body_hp_per_attack;
				sp.ConsumeBodyHpPerSecond = skill.consume_body_hp_per_second;
				sp.RegerateHpPerSecond = skill.regerate_hp_per_second;
				sp.TriggerRate = skill.trigger_rate;
				sp.TriggerBodyHpRate = skill.trigger_body_hp_rate;
				sp.AbsorbBodyHpRate = skill.absorb_body_hp_rate;
				sp.AttackBonusRate = skill.attack_bonus_rate;
				sp.StunTime = skill.stun_time;
				sp.Combo = skill.combo;
				// Semicolon-separated text columns become arrays, as for CdChannel and Buffs
				// below.
				sp.LearnNpcId = Utility.SplitText<uint>(skill.learn_npc_id, ';');
				sp.SpawnNpcs = skill.spawn_npcs;
				sp.Icon = skill.icon;
				sp.HitSound1 = skill.hit_sound_1;
				sp.HitSound2 = skill.hit_sound_2;
				sp.HitSound3 = skill.hit_sound_3;
				sp.HitSound4 = skill.hit_sound_4;
				sp.HitSound5 = (uint)skill.hit_sound_5;
				sp.SoundHit = skill.sound_hit;
				sp.SoundMiss = skill.sound_miss;
				sp.MissSound = skill.miss_sound;
				sp.EventSound = skill.sound_event_start;
				sp.EventSoundEnd = skill.sound_event_end;
				sp.CostVirtue = skill.cost_virtue;
				sp.CostCopper = skill.cost_copper;
				sp.Desc = skill.desc;
				sp.Brief = skill.brief;
				sp.CdChannel = Utility.SplitText<WCooldown.ID>( skill.cd_channel, ';' );
				sp.Buffs = Utility.SplitText<BuffID>( skill.buff, ';' );
				Current._wskills[ sp.Id ] = sp;
			}
			foreach ( DB.w_exp skill in QueryHelper<DB.w_exp>.QueryAll() )
			{
				WExp sp = new WExp();
				sp.Id = (WExp.ID)((int)skill.id);
				sp.Initial = skill.initial;
				sp.Grow = skill.grow;
				Current.expList[ (WExp.ID)sp.Id ] = sp;
			}

			Current._skillVirtues.Clear();
			foreach ( DB.w_skill_virtue skill in QueryHelper<DB.w_skill_virtue>.QueryAll() )
			{
				WSkillVirtue skillVirtue = new WSkillVirtue();
				skillVirtue.Id = (WSkillVirtue.ID)skill.id;
				skillVirtue.VirtueStart = skill.virtue_start;
				skillVirtue.VirtueEnd = skill.virtue_end;
				skillVirtue.VirtueCost = skill.virtue_cost;
				skillVirtue.CoinCost = skill.coin_cost;
				skillVirtue.Desc = skill.desc;
				Current._skillVirtues[ skillVirtue.Id ] = skillVirtue;
			}

			Current._skillUpgrades.Clear();
			foreach ( DB.w_skill_upgrade skill in QueryHelper<DB.w_skill_upgrade>.QueryAll() )
			{
				WSkillUpgrade skillUpgrade = new WSkillUpgrade();
				skillUpgrade.Id = (WSkillPrototype.ID)skill.id;
				skillUpgrade.UpgradeId = (WSkillPrototype.ID)skill.upgrade_id;
				skillUpgrade.Exp = skill.exp;
				skillUpgrade.UpManual = skill.up_manual;
				skillUpgrade.UpNeedVirtue = skill.up_need_virtue;
				skillUpgrade.UpNeedCoin = skill.up_need_coin;
				skillUpgrade.UpNeedItem = skill.up_need_item;
				skillUpgrade.Tag = skill.tag;
				Current._skillUpgrades[ skillUpgrade.Id ] = skillUpgrade;
			}
		}

		/// <summary>
		/// Sets the local role's current skill and raises ChangeCurSkill; the message is dropped
		/// while there is no local role.
		/// </summary>
		void notify_cur_magic_rsp( GameEvent e )
		{
			notify_cur_magic_rsp p = e as notify_cur_magic_rsp;
			if ( p != null )
			{
				Role owner = RoleSystem.Myself();
				if ( owner != null )
				{
					owner.MagicId = p.magic_id;
					GameEvent.Notify( EventID.ChangeCurSkill );
				}
			}
		}

		void notify_unit_mod_magic_rsp( GameEvent e )
		{
			notify_unit_mod_magic_rsp p = e as notify_unit_mod_magic_rsp;
			if ( p != null )
			{
				// The unit type from NetSystem is offset by one before comparison with
				// RoleType.Role; other unit types are ignored.
				uint type = NetSystem.Current.GetUnitType( p.unit_id ) + 1;
				if ( type == (uint)RoleSystem.RoleType.Role )
				{
					Role role = RoleSystem.GetRole( (RoleID)p.unit_id );
					if ( role != null )
					{
						role.MagicId = p.magic_id;
						GameEvent.Notify( new EventUnitMagicUpdated( p.unit_id, p.magic_id ) );
					}
				}
			}
		}

		void notify_magic_list( GameEvent e )
		{
			notify_magic_list p = e as notify_magic_list;
			if ( p != null )
			{
				foreach ( notify_magic_list.Info info in p.magic_arr )
				{
					// Zero ids are skipped; records are patched in without clearing, so families
					// missing from the message keep their old records.
					if ( info.magic_id != 0 )
					{
						PatchSkillInfo( new SkillInfo(){
							Id = (WSkillPrototype.ID)info.magic_id,
							Exp = info. exp,
							BodyAtkBonus = info.body_damage_up,
							HeadAtkBonus = info.head_damage_up,
							ArmAtkBonus = info.arm_damage_up,
							LegAtkBonus = info.leg_damage_up
						} );
					}
				}
			}
		}

		void get_magic_list_rsp( GameEvent e )
		{
			get_magic_list_rsp p = e as get_magic_list_rsp;
			if ( p != null )
			{
				// A finished previous list means this response begins a new one, so old records
				// are cleared first; continuation parts only add. The flag starts at 0, so the
				// very first list merges into the records seeded in Initialize.
				if( _endSkillListFlag != 0 )
				{
					_endSkillListFlag = 0;
					_skillInfos.Clear();
				}
				foreach ( get_magic_list_rsp.Info info in p.magic_arr )
				{
					if ( info.magic_id != 0 )
					{
						PatchSkillInfo( new SkillInfo(){
							Id = (WSkillPrototype.ID)info.magic_id,
							Exp = info. exp,
							BodyAtkBonus = info.body_damage_up,
							HeadAtkBonus = info.head_damage_up,
							ArmAtkBonus = info.arm_damage_up,
							LegAtkBonus = info.leg_damage_up
						} );
					}
				}
				// GetSkillList is raised only after the final part, when the record set is
				// complete.
				_endSkillListFlag = p.is_last;
				if( _endSkillListFlag != 0 )
				{
					GameEvent.Notify( EventID.GetSkillList );
				}
			}
		}

		void magic_upgrade_rsp( GameEvent e )
		{
			magic_upgrade_rsp p = e as magic_upgrade_rsp;
			if ( p != null )
			{
				WSkillPrototype.ID skillid = (WSkillPrototype.ID)p.magic_id;
				WSkillPrototype.ID lastSkillId = (WSkillPrototype.ID)p.last_magic_id;
				// On a change, the old family's record is removed before patching, so
				// PatchSkillInfo finds no existing entry for a same-family upgrade and this single
				// event is the only level-up raised.
				if( skillid != lastSkillId )
				{
					_skillInfos.Remove( GetSkillBaseId( lastSkillId ) );
					GameEvent.Notify( new EventSkillLevelUp( p.last_magic_id, p.magic_id ) );
				}
				// Experience restarts at 0 for the new id.
				PatchSkillInfo( new SkillInfo(){ Id = (WSkillPrototype.ID)p.magic_id, Exp = 0 } );
				Role role = RoleSystem.Myself();
				if ( role != null )
				{
					WSkillPrototype proto = GetWSkillPrototype( skillid );
					if ( proto != null )
					{
						// Only prototypes with category 7 or lower become the local role's current
						// skill.
						if ( (int)proto.Category <= 7 )
						{
							role.MagicId = p.magic_id;
						}
					}
				}
			}
		}

		void magic_virtue_upgrade_rsp( GameEvent e )
		{
			magic_virtue_upgrade_rsp p = e as magic_virtue_upgrade_rsp;
			if ( p != null )
			{
				// Forwards the upgraded part and the added attack value as an event; no stored
				// record is changed here.
				GameEvent.Notify( new EventAddSkillVirtue( p.magic_id, p.part, p.add_atk_value ) );
			}
		}
	}
}
