/*
 * Builds an in-memory catalogue of NPC prototypes from every w_npc row when initialized, indexed
 * by id and by name. Separately, it keeps the latest runtime NPC record per unit id as callers
 * push them in. Prototype lookups read the two indexes filled by Initialize. PatchNpcInfo stores a
 * record and raises EventNpcInfoUpdated, so listeners can reread it through GetNpcInfo.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.GameEvents;
using Cafe.DB;
using Cafe.Model;

namespace Cafe
{
	public class NpcSystem : GameSystem.Singleton<NpcSystem>
	{
		Dictionary<NpcPrototype.ID, NpcPrototype> _npcSet = new Dictionary<NpcPrototype.ID, NpcPrototype>();
		Dictionary<string, NpcPrototype.ID[]> _npcNameSet = new Dictionary<string, NpcPrototype.ID[]>();
		Dictionary<UnitID, Cafe.Model.Npc> _npcInfoSet = new Dictionary<UnitID, Cafe.Model.Npc>();

		public override void Initialize()
		{
			base.Initialize();

			// Reinitializing rebuilds both prototype indexes, but the runtime records in
			// _npcInfoSet are kept.
			_npcNameSet.Clear();
			_npcSet.Clear();

			foreach (w_npc npc in QueryHelper<w_npc>.QueryAll())
			{
				NpcPrototype entry = new NpcPrototype();
				entry.Id = (NpcPrototype.ID)npc.id;
				entry.Name = npc.name;
				entry.ShowName = npc.show_name != 0;
				entry.Model = npc.model;
				entry.CollideRadius = npc.collide_radius;
				entry.Icon = npc.icon;
				entry.Title = npc.title;
				entry.ShowTitle = npc.show_title != 0;
				entry.CampId = (CampID)npc.camp;
				entry.Category = (UnitCategory)npc.category;
				entry.Level = npc.level;
				entry.Exp = npc.exp;
				entry.SkillExp = npc.skill_exp;
				entry.Virtue = npc.virtue;
				entry.RespawnTime = npc.respawn_time;
				entry.LifeTime = npc.life_time;
				entry.Interactive = npc.interactive;
				entry.FunctionId = npc.function_id;
				entry.Wander = npc.wander;
				entry.Radius = npc.radius;
				entry.AlertType = npc.alert_type;
				entry.AlertRange = npc.alert_range;
				entry.AlertAngle = npc.alert_angle;
				entry.FollowRange = npc.follow_range;
				entry.Retracement = npc.retracement;
				entry.MoveSpeedRate = npc.move_speed_rate;
				entry.Atk = npc.atk;
				entry.Def = npc.def;
				entry.QiAtk = npc.qi_atk;
				entry.QiDef = npc.qi_def;
				entry.HpMax = npc.hp_max;
				entry.ShowBodyHp = npc.show_hp;
				entry.QiMax = npc.qi_max;
				entry.AttackDelta = npc.attack_delta;
				entry.Dodge = npc.dodge;
				entry.Hit = npc.hit;
				entry.Critical = npc.critical;
				entry.DamageMin = npc.damage_min;
				entry.ImmuneDamage = npc.immune_damage;
				entry.ImmuneRangedDamage = npc.immune_ranged_damage;
				entry.AllowFight = npc.allow_fight;
				entry.Skills = npc.skills;
				entry.Ais = npc.ais;
				entry.Hatred = npc.hatred;
				entry.BirthSound = npc.birth_sound;
				entry.AttackSound = npc.attack_sound;
				entry.DeathSound = npc.death_sound;
				entry.IdleSound = npc.idle_sound;
				entry.HitSound = npc.hit_sound;
				entry.DropId = npc.drop_id;
				entry.Desc = npc.desc;

				// A repeated id overwrites the earlier prototype, yet the id is appended to the
				// name index once more.
				_npcSet[entry.Id] = entry;

				// Ids sharing a name are kept in row order, and Concat rebuilds the array for each
				// addition. A null name makes the dictionary throw.
				if (_npcNameSet.ContainsKey(entry.Name))
				{
					_npcNameSet[entry.Name] = _npcNameSet[entry.Name].Concat(new NpcPrototype.ID[] { entry.Id }).ToArray();
				}
				else
				{
					_npcNameSet[entry.Name] = new NpcPrototype.ID[] { entry.Id };
				}
			}
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
		}

		public NpcPrototype GetNpcProto(NpcPrototype.ID id)
		{
			return _npcSet.ContainsKey(id) ? _npcSet[id] : null;
		}

		public NpcPrototype[] GetNpcProtos()
		{
			return _npcSet.Values.ToArray();
		}

		public NpcPrototype FindNpcProtoAny(string name)
		{
			// Returns the prototype of the first id stored under the name, or null when the name
			// is unknown.
			NpcPrototype.ID[] ids = _npcNameSet.ContainsKey(name) ? _npcNameSet[name] : null;
			return ids != null && ids.Length > 0 ? (_npcSet.ContainsKey(ids[0]) ? _npcSet[ids[0]] : null) : null;
		}

		public NpcPrototype.ID[] FindNpcProto(string name)
		{
			// Returns a copy, so callers cannot alter the index. An unknown name gives an empty
			// array, not null.
			return _npcNameSet.ContainsKey(name) ? (NpcPrototype.ID[])_npcNameSet[name].Clone() : new NpcPrototype.ID[0];
		}


		public void PatchNpcInfo(Cafe.Model.Npc npc)
		{
			if (npc == null) return;

			// Replaces any earlier record for the same unit id. The event carries the id
			// reinterpreted as int, so ids of 0x80000000 and above arrive negative; for example,
			// 0x80000001 becomes -2147483647.
			_npcInfoSet[npc.Id] = npc;
			GameEvent.Notify(new EventNpcInfoUpdated((int)(uint)npc.Id, (int)npc.ProtoId));
		}

		public Cafe.Model.Npc GetNpcInfo(UnitID id)
		{
			return _npcInfoSet.ContainsKey(id) ? _npcInfoSet[id] : null;
		}

		public Cafe.Model.Npc[] GetNpcInfos()
		{
			// Returns a snapshot array that later patches do not change.
			return _npcInfoSet.Values.ToArray();
		}
	}
}
