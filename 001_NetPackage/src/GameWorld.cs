/*
 * World object kept as a single current instance. SpawnGameWorld flags any previous world for
 * removal and creates and initializes a new one. Initialize subscribes handlers to server packets
 * and starts the outgoing packet coroutine. Uninitialize unsubscribes and kills the level, the
 * scene and all units. The handlers look up target units by id, skip units that are not found, and
 * turn level changes, HP updates and damage reports into calls on the level system and on units.
 */
using Cafe.NetPacket;
using System;
using System.Runtime.CompilerServices;
using Cafe.Core;
using Cafe.Model;
using Cafe.GameEvents;

namespace Cafe
{
	public class GameWorld : GamePlay, IGameWorld
	{
		/// <summary>
		/// The old world is only flagged PendingKill and dropped from Current; the new instance is
		/// initialized before it is returned.
		/// </summary>
		public static IGameWorld SpawnGameWorld()
		{
			if (Current != null)
			{
				Current.PendingKill = true;
				Current = null;
			}
			Current = new GameWorld();
			Current.Initialize();
			return Current;
		}

		public static IGameWorld Current { get; private set; }

		public IGameLevel CurrentLevel { get; private set; }

		/// scene
		public IGameScene CurrentScene { get; private set; }

		/// <summary>
		/// Private, so worlds are made only through SpawnGameWorld.
		/// </summary>
		GameWorld()
		{
		}
		public override void Initialize()
		{
			base.Initialize();
			// level_play_begin_rsp is routed to role_enter_scene_rsp; every subscription made here
			// is removed together by Net.Unlisten(this) in Uninitialize.
			Net.Listen(this, ID.notify_role_change_level_rsp, notify_role_change_level_rsp);
			Net.Listen(this, ID.level_play_begin_rsp, role_enter_scene_rsp);
			Net.Listen(this, ID.role_revive_rsp, role_revive_rsp);
			Net.Listen(this, ID.S2C_UNIT_ATTACK16, S2C_UNIT_ATTACK16);
			Net.Listen(this, ID.combat_damage_notify_rsp, combat_damage_notify_rsp);
			Net.Listen(this, ID.combat_unit_info_notify_rsp, combat_unit_info_notify_rsp);
			Net.Listen(this, ID.S2C_COMBAT_DAMAGE_NTF, S2C_COMBAT_DAMAGE_NTF);
			Net.Listen(this, ID.S2C_COMBAT_DAMAGE_NTF4, S2C_COMBAT_DAMAGE_NTF4);
			Net.Listen( this, ID.S2C_DAMAGE_INFO, S2C_DAMAGE_INFO);
			NetSystem.Current.StartLyCoroutine(NetSystem.Current.SendNetPacketEnumerator());
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
			Net.Unlisten(this);
			if (CurrentLevel != null)
			{
				CurrentLevel.Kill();
			}
			if (CurrentScene != null)
			{
				CurrentScene.Kill();
			}
			GameUnit.KillAll();
		}


		public override void Update(float delta)
		{
			base.Update(delta);
		}

		/// <summary>
		/// All units are killed before the level lookup, so an unknown level id still clears them
		/// while the current level stays in place.
		/// </summary>
		public void GotoLevel(int levelId)
		{
			GameUnit.KillAll();

			Cafe.Model.Level config = LevelSystem.Current.GetLevel((LevelID)levelId);
			if(config!=null)
			{
				if(CurrentLevel!=null)
				{
					CurrentLevel.Kill();
				}
				CurrentLevel = new GameLevel(config);
				
			}
		}

		public void notify_role_change_level_rsp(Cafe.Core.Event e)
		{
			var pkt = e as Cafe.NetPacket.notify_role_change_level_rsp;
			if (pkt != null)
			{
				GotoLevel(pkt.LevelId);
			}
		}
		public void role_enter_scene_rsp(Cafe.Core.Event e)
		{
			var pkt = e as Cafe.NetPacket.level_play_begin_rsp;
			if(pkt!=null)
			{
				
			}
		}
		public void role_revive_rsp(Cafe.Core.Event e)
		{
			var pkt = e as Cafe.NetPacket.role_revive_rsp;
			if(pkt!=null)
			{

			}
		}
		void combat_unit_info_notify_rsp(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.combat_unit_info_notify_rsp;
			if( pkt!=null )
			{
				foreach( var info in pkt.info)
				{
					GameUnit u = GameUnit.GetGameUnit((UnitID)info.unit_id);
					if(u!=null)
					{
						// Overwrites Hp with the server's current value rather than applying a
						// change.
						u.SetAttribute(AttrID.Hp, info.cur_hp);
					}
				}
			}
		}

		void combat_damage_notify_rsp(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.combat_damage_notify_rsp;
			if (pkt != null)
			{
				foreach (var info in pkt.info)
				{
					GameUnit u = GameUnit.GetGameUnit((UnitID)info.unit_id);
					if (u != null)
					{
						// The delay arrives in milliseconds and is converted to seconds, so 250
						// becomes 0.25.
						u.PatchDamage(new Cafe.Model.Damage() {
							TargetUnitId = info.unit_id, 
							Type = info.damage_type, 
							Amount = info.damage_value, 
							SkillId = pkt.skill_id,
							DelaySeconds = (float)(pkt.delay_time) / 1000.0f,
						});
					}
				}
			}
		}


		void S2C_COMBAT_DAMAGE_NTF4(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.S2C_COMBAT_DAMAGE_NTF4;
			if(pkt!=null)
			{
				GameUnit u = GameUnit.GetGameUnit((UnitID)pkt.target_unit_id);
				if (u != null)
				{
					// Each packed value yields one damage with the top 4 bits as part, the next 4
					// as type and the low 24 as amount, so 0x21000064 gives part 2, type 1, amount
					// 100.
					foreach (var info in pkt.damage_part_type_value)
					{
						//unsigned: partID type damage 
						uint partID = (0xF0000000&info)>>28;
						uint type = (0x0F000000 & info)>>24;
						uint damage = (0x00FFFFFF & info);

						u.PatchDamage(new Cafe.Model.Damage()
						{
							TargetUnitId = pkt.target_unit_id,
							Part = partID ,
							Type = type,
							Amount = damage,
							SkillId = pkt.skill_id,
							SkillParam = pkt.skill_param,
							DelaySeconds = (float)(pkt.delay_ms) / 1000.0f,
							SourceUnitId = pkt.source_unit_id,
						});

					}
				}
			}
		}
		void S2C_COMBAT_DAMAGE_NTF(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.S2C_COMBAT_DAMAGE_NTF;
			if (pkt != null)
			{
				// Single-value form of the same packing and millisecond delay as
				// S2C_COMBAT_DAMAGE_NTF4.
				GameUnit u = GameUnit.GetGameUnit((UnitID)pkt.target_unit_id);
				if (u != null)
				{

					//unsigned: partID type damage 
					uint partID = (0xF0000000 & pkt.damage_part_type_value) >> 28;
					uint type = (0x0F000000 & pkt.damage_part_type_value) >> 24;
					uint damage = (0x00FFFFFF & pkt.damage_part_type_value);

					u.PatchDamage(new Cafe.Model.Damage()
					{
						TargetUnitId = pkt.target_unit_id,
						Part= partID,
						Type = type,
						Amount = damage,
						SkillId = pkt.skill_id,
						SkillParam= pkt.skill_param,
						DelaySeconds = (float)(pkt.delay_ms)/1000.0f,
						SourceUnitId = pkt.source_unit_id,
					});

				}
			}
		}	

		void S2C_DAMAGE_INFO(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.S2C_DAMAGE_INFO;
			if (pkt != null)
			{
				// Copies the server's damage breakdown into a debug event and broadcasts it with
				// GameEvent.Notify; no unit lookup is made.
				var ntf = new EventDebugDamage();
				
				ntf.atk_id = pkt.atk_id;
				ntf.atk_body_atk = pkt.atk_body_atk;
				ntf.atker_qi_coefficient = pkt.atker_qi_coefficient;
				ntf.body_damage = pkt.body_damage;
				ntf.body_def_coefficient = pkt.body_def_coefficient;
				ntf.crit_coefficient = pkt.crit_coefficient;
				ntf.crit_damage = pkt.crit_damage;
				
				ntf.defer_id = pkt.defer_id;
				ntf.atk_body_atk = pkt.atk_body_atk;
				ntf.time_now = pkt.time_now;
				GameEvent.Notify(ntf);
			}
		}
		void S2C_UNIT_ATTACK16(GameEvent e)
		{
			var pkt = e as Cafe.NetPacket.S2C_UNIT_ATTACK16;
			if( pkt!=null )
			{
			}
		}
	};
}
