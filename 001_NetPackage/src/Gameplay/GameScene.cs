/*
 * Maps server packets about units in view onto the role and NPC models and the live game units:
 * entering and leaving sight, movement, combat, avatars, attributes, drops, revives and drags. A
 * unit that enters view with no game unit yet is parked in one of two sight caches keyed by its
 * sight id. Update sends batched fetch requests for parked entries, then waits three seconds
 * before the next batch. Each reply fills part of an entry and ORs in a CacheFlag bit, after which
 * RemoveCache checks whether every bit that kind of entry needs is present. Once it is, the entry
 * becomes a Role or Npc model, a GamePlayer or GameNPC is spawned or patched at the cached
 * position, and the entry is dropped. Initialize binds every handler to this instance, and
 * Uninitialize removes those bindings again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cafe.Model;

namespace Cafe
{
    /// <summary>
    /// The two sight caches and the wait counter are shared between Update and the packet handlers
    /// below, with no locking in this class.
    /// </summary>
    public class GameScene : GamePlay, IGameScene
    {
        /// <summary>
        /// 场景ID
        /// </summary>
        public int SceneId { get; private set; }

        public GameScene(int sceneId)
        {
            this.SceneId = sceneId;
            // For a sceneId of 7 the name becomes GameLevel(7).
            this.Name = string.Format("GameLevel({0})", SceneId);
        }

        /// <summary>
        /// Staging record for a unit seen in view but not yet built. It inherits RoleAttrSet, which
        /// carries values such as Name, Level, Hp and the avatar parts, and adds the raw packet
        /// fields below until RemoveCache copies them into a model.
        /// </summary>
        private class SightCache : RoleAttrSet
        {
            /// <summary>
            /// Sight id as sent by the server; its top bit decides which cache holds the entry:
            /// clear for roles, set for NPCs.
            /// </summary>
            public uint sight_id;
            /// <summary>
            /// Map position captured from the enter-sight notice; RemoveCache places the spawned
            /// unit here.
            /// </summary>
            public float x, y;
            public uint yaw;
            /// <summary>
            /// Kept as raw percentages and turned into hp and qi values by Model.Attr.SetHpInfo and
            /// SetQiInfo when the role is built.
            /// </summary>
            public uint hp_percent;
            public uint qi_percent;
            /// <summary>
            /// NPC prototype id from get_npc_info_list_rsp; RemoveCache uses it to look up the
            /// prototype and log its category.
            /// </summary>
            public uint proto_id;
            public uint target_id;
            /// <summary>
            /// quality and lootable come from the item info replies for drops and end up on the Npc
            /// as the Quality attribute and Lootable.
            /// </summary>
            public uint quality;
            public uint lootable;
            /// <summary>
            /// Drag state from S2C_UNIT_DRAG_NTF: buff id, on/off switch and controlling unit. A
            /// nonzero drag_buff_on makes RemoveCache add a buff link; otherwise it removes the
            /// link for drag_buff_id.
            /// </summary>
            public uint drag_buff_id;
            public uint drag_buff_on;
            public uint drag_unit_id;
            /// <summary>
            /// Bit set of the parts that have arrived; it starts empty and is only ever OR-ed,
            /// through AddCacheFlag.
            /// </summary>
            public CacheFlag Flag = CacheFlag.None;

            /// <summary>
            /// Each bit marks one reply that has been received, or, for Send, that the fetch
            /// requests were issued.
            /// </summary>
            [Flags]
            public enum CacheFlag : int
            {
                None = 0,
                /// <summary>
                /// Set by Update when the requests go out, so each entry is requested once;
                /// role_attr_get_for_8_rsp only stores values in entries that carry this bit.
                /// </summary>
                Send        = 1 << 0,
                Avatar      = 1 << 1,
                AvatarEx    = 1 << 2,
                Npc         = 1 << 3,
                Drop        = 1 << 4,
                Buff        = 1 << 5,
                Hero        = 1 << 6,
                Skin        = 1 << 7,
                Buff3       = 1 << 8,
                State       = 1 << 9,
                AttackDelta = 1 << 10,
                Drag        = 1 << 11,
                Camp        = 1 << 12,
                Force       = 1 << 13,
                GuildId     = 1 << 14,

                /// <summary>
                /// Bits for the nine attributes fetched per unit in Update, numerically
                /// 32+64+128+256+512+1024+4096+8192+16384 = 30688. Drag (bit 11) is not part of
                /// this group.
                /// </summary>
                AttrAll = Buff | Hero | Skin | Buff3 | State | AttackDelta | Camp | Force | GuildId,
                /// <summary>
                /// Everything a player entry must collect before RemoveCache builds it: 30688 plus
                /// Send, Avatar, AvatarEx and Drag, which is 32743.
                /// </summary>
                PlayerAll = Send | Avatar | AvatarEx | AttrAll | Drag,
                /// <summary>
                /// Everything an NPC entry needs: 30688 plus Send, Npc and Drop, which is 30713.
                /// NPCs that are not drops receive all of it at once in get_npc_info_list_rsp.
                /// </summary>
                NpcAll = Send | Npc | AttrAll | Drop,
            }
        }

        /// <summary>
        /// Wait, in the units of Update's delta, after any round in which either cache was
        /// non-empty.
        /// </summary>
        private const float _cacheDelta = 3f;
        /// <summary>
        /// Players seen in view but not yet built, keyed by sight id. Entries leave on completion
        /// in RemoveCache, on leaving sight, or when get_role_show_list_rsp places the player.
        /// </summary>
        private Dictionary<uint, SightCache> _cacheRoles = new Dictionary<uint, SightCache>();
        /// <summary>
        /// NPCs and drops seen but not yet built, keyed by sight id. Entries leave when RemoveCache
        /// gets a GameNPC back, or when the unit leaves sight.
        /// </summary>
        private Dictionary<uint, SightCache> _cacheNpcs = new Dictionary<uint, SightCache>();
        /// <summary>
        /// Countdown to the next batch; at 0 the next Update with a positive delta runs one.
        /// </summary>
        private float _cacheWait = 0;

        public override void Initialize()
        {
            // Base initialization runs first; then each packet id is bound to its handler on this
            // instance.
            base.Initialize();
            // :::Event:::Net:::Monster
            Net.Listen(this, NetPacket.ID.notify_enter_sight_rsp, new GameEvent.EventDelegate(notify_enter_sight_rsp));
            Net.Listen(this, NetPacket.ID.notify_leave_sight_rsp, new GameEvent.EventDelegate(notify_leave_sight_rsp));
            Net.Listen(this, NetPacket.ID.notify_sight_id_list_in_rsp, new GameEvent.EventDelegate(notify_sight_id_list_in_rsp));
            Net.Listen(this, NetPacket.ID.notify_sight_id_list_out_rsp, new GameEvent.EventDelegate(notify_sight_id_list_out_rsp));
            Net.Listen(this, NetPacket.ID.get_role_show_list_rsp, new GameEvent.EventDelegate(get_role_show_list_rsp));
            Net.Listen(this, NetPacket.ID.get_npc_info_list_rsp, new GameEvent.EventDelegate(get_npc_info_list_rsp));
            Net.Listen(this, NetPacket.ID.move_rsp, new GameEvent.EventDelegate(move_rsp));
            Net.Listen(this, NetPacket.ID.move_to_halt_rsp, new GameEvent.EventDelegate(move_to_halt_rsp));
            Net.Listen(this, NetPacket.ID.notify_npc_next_point_rsp, new GameEvent.EventDelegate(notify_npc_next_point_rsp));
            Net.Listen(this, NetPacket.ID.notify_unit_n_target_rsp, new GameEvent.EventDelegate(notify_unit_n_target_rsp));
            Net.Listen(this, NetPacket.ID.role_change_target_rsp, new GameEvent.EventDelegate(role_change_target_rsp));
            Net.Listen(this, NetPacket.ID.S2C_UNIT_ATTACK, new GameEvent.EventDelegate(S2C_UNIT_ATTACK));
            Net.Listen(this, NetPacket.ID.S2C_UNIT_ATTACK16, new GameEvent.EventDelegate(S2C_UNIT_ATTACK16));
            Net.Listen(this, NetPacket.ID.S2C_COMBAT_FATAL_TRIGGER, new GameEvent.EventDelegate(S2C_COMBAT_FATAL_TRIGGER));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_AVATAR_EX_NTF, new GameEvent.EventDelegate(S2C_ROLE_AVATAR_EX_NTF));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_AVATAR_EX_NTF4, new GameEvent.EventDelegate(S2C_ROLE_AVATAR_EX_NTF4));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_AVATAR_NTF, new GameEvent.EventDelegate(S2C_ROLE_AVATAR_NTF));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_AVATAR_NTF4, new GameEvent.EventDelegate(S2C_ROLE_AVATAR_NTF4));
            Net.Listen(this, NetPacket.ID.avatar_change_ntf, new GameEvent.EventDelegate(avatar_change_ntf));
            Net.Listen(this, NetPacket.ID.role_revive_ntf, new GameEvent.EventDelegate(role_revive_ntf));
            Net.Listen(this, NetPacket.ID.role_revive_list_fet_rsp, new GameEvent.EventDelegate(role_revive_list_fet_rsp));
            Net.Listen(this, NetPacket.ID.pickup_loot_rsp, new GameEvent.EventDelegate(pickup_loot_rsp));
            Net.Listen(this, NetPacket.ID.role_level_up_ntf, new GameEvent.EventDelegate(role_level_up_ntf));
            Net.Listen(this, NetPacket.ID.item_info_fet_rsp, new GameEvent.EventDelegate(item_info_fet_rsp));
            Net.Listen(this, NetPacket.ID.item_info_fet_4_rsp, new GameEvent.EventDelegate(item_info_fet_4_rsp));
            Net.Listen(this, NetPacket.ID.affect_ntf, new GameEvent.EventDelegate(affect_ntf));
            // The single, eight-entry, group, chunk and full attribute notices go to handlers
            // named role_attr_get_*, not to methods named after the packets.
            Net.Listen(this, NetPacket.ID.S2C_ROLE_ATTR_NTF, new GameEvent.EventDelegate(role_attr_get_for_1_rsp));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_ATTR_NTF8, new GameEvent.EventDelegate(role_attr_get_for_8_rsp));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_ATTR_GROUP_NTF, new GameEvent.EventDelegate(role_attr_get_group_rsp));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_ATTR_CHUNK_NTF, new GameEvent.EventDelegate(role_attr_get_chunk_rsp));
            Net.Listen(this, NetPacket.ID.S2C_ROLE_ATTR_ALL_NTF, new GameEvent.EventDelegate(role_attr_get_all_rsp));
            Net.Listen(this, NetPacket.ID.S2C_NPC_DIRECTION_NTF, new GameEvent.EventDelegate(S2C_NPC_DIRECTION_NTF));
            Net.Listen(this, NetPacket.ID.S2C_UNIT_DRAG_NTF, new GameEvent.EventDelegate(S2C_UNIT_DRAG_NTF));
        }

        public override void Uninitialize()
        {
            // Base teardown runs first. Net.Unlisten(this) then drops every listener registered
            // with this instance, so no handler touches the caches after teardown.
            base.Uninitialize();

            // :::Event:::Net:::Monster
            Net.Unlisten(this);
        }

        /// <summary>
        /// Runs the base update, then counts _cacheWait down. Each time it drops below zero, one
        /// round of fetch requests is built, first for roles and then for NPCs.
        /// </summary>
        public override void Update(float delta)
        {
            base.Update(delta);

            // The countdown may pass zero in a single step; going below zero triggers one round.
            _cacheWait -= delta;
            if (_cacheWait < 0)
            {
                // Reset to 0 so that, if both caches are empty, the wait stays 0 and the next
                // frame checks again instead of waiting three seconds.
                _cacheWait = 0;
                if (_cacheRoles.Count > 0)
                {
                    // At most C2S_ROLE_AVATAR_FET4.BufSize new ids go into one round. The limit is
                    // checked before the flag test, so entries that were already sent do not use
                    // up slots.
                    List<uint> ids = new List<uint>();
                    foreach (var e in _cacheRoles.Values)
                    {
                        if (ids.Count >= NetPacket.C2S_ROLE_AVATAR_FET4.BufSize)
                        {
                            break;
                        }

                        // Entries that already carry Send are skipped: their requests went out in
                        // an earlier round and they are waiting for replies.
                        if ((e.Flag & SightCache.CacheFlag.Send) == 0)
                        {
                            ids.Add(e.sight_id);
                            // Only the Flag of the stored entry changes, not the dictionary's
                            // keys, so the foreach over Values keeps running.
                            AddCacheFlag(e.sight_id, SightCache.CacheFlag.Send);
                        }
                    }

                    if (ids.Count > 0)
                    {
                        foreach (var id in ids)
                        {
                            // Two attribute requests go out per unit: first the eight AttrAll
                            // attributes other than GuildId, then GuildId alone. Their replies
                            // come back through role_attr_get_for_8_rsp, which sets the matching
                            // bits.
                            Net.Send(new NetPacket.C2S_ROLE_ATTR_FET8(id, new[] {
                                (uint)Model.AttrID.Buff, (uint)Model.AttrID.Hero,
                                (uint)Model.AttrID.Skin, (uint)Model.AttrID.Buff3,
                                (uint)Model.AttrID.State, (uint)Model.AttrID.AttackDelta,
                                (uint)Model.AttrID.Camp, (uint)Model.AttrID.Force,
                            }));
                            Net.Send(new NetPacket.C2S_ROLE_ATTR_FET8(id, new[] {
                                (uint)Model.AttrID.GuildId,
                            }));
                        }
                        // Avatar, extended avatar and drag state are requested once for the whole
                        // batch; their replies set Avatar, AvatarEx and Drag.
                        Net.Send(new NetPacket.C2S_ROLE_AVATAR_FET4(ids.ToArray()));
                        Net.Send(new NetPacket.C2S_ROLE_AVATAR_EX_FET4(ids.ToArray()));
                        Net.Send(new NetPacket.C2S_UNIT_DRAG4(ids.ToArray()));
                    }

                    // Set whenever the role cache is non-empty, even if every entry was already
                    // sent, so the next round waits three seconds.
                    _cacheWait = _cacheDelta;
                }

                if (_cacheNpcs.Count > 0)
                {
                    // list keeps the entries chosen for this round so that their ids and positions
                    // can be logged.
                    List<uint> ids = new List<uint>();
                    List<SightCache> list = new List<SightCache>();
                    foreach (var e in _cacheNpcs.Values)
                    {
                        // Capped at get_npc_info_list_req.BufSize per round, counted the same way
                        // as for roles.
                        if (ids.Count >= NetPacket.get_npc_info_list_req.BufSize)
                        {
                            break;
                        }

                        if ((e.Flag & SightCache.CacheFlag.Send) == 0)
                        {
                            ids.Add(e.sight_id);
                            AddCacheFlag(e.sight_id, SightCache.CacheFlag.Send);
                            list.Add(e);
                        }
                    }

                    if (ids.Count > 0)
                    {
                        // An entry with id 42 at (10, 20) adds " 42 (10,20)" to this debug line.
                        StringBuilder sb = new StringBuilder("npc info req : ");
                        foreach (var t in list)
                        {
                            sb.AppendFormat(" {0} ({1},{2})", t.sight_id, t.x, t.y);
                        }
                        Log.Debug(sb.ToString());

                        foreach (var id in ids)
                        {
                            // NPCs get the same two attribute requests as players.
                            Net.Send(new NetPacket.C2S_ROLE_ATTR_FET8(id, new[] {
                                (uint)Model.AttrID.Buff, (uint)Model.AttrID.Hero,
                                (uint)Model.AttrID.Skin, (uint)Model.AttrID.Buff3,
                                (uint)Model.AttrID.State, (uint)Model.AttrID.AttackDelta,
                                (uint)Model.AttrID.Camp, (uint)Model.AttrID.Force,
                            }));
                            Net.Send(new NetPacket.C2S_ROLE_ATTR_FET8(id, new[] {
                                (uint)Model.AttrID.GuildId,
                            }));
                        }
                        // get_npc_info_list_rsp answers this and decides whether the entry is a
                        // drop that still needs item info.
                        Net.Send(new NetPacket.get_npc_info_list_req(ids.ToArray()));
                    }

                    // Either cache being non-empty restarts the three-second wait, because the NPC
                    // block shares the countdown with the role block.
                    _cacheWait = _cacheDelta;
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void notify_enter_sight_rsp(GameEvent e)
        {
            // Handles a single unit entering view. A unit that already exists is only moved to the
            // reported stand position; any other unit is parked in a cache.
            NetPacket.notify_enter_sight_rsp rsp = e as NetPacket.notify_enter_sight_rsp;
            // A sight id of 0 is ignored.
            if (rsp != null && rsp.sight_id != 0)
            {
                Log.Debug("enter sight single : {0}", rsp.sight_id);
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.sight_id);
                if (unit != null)
                {
                    unit.PatchStand(rsp.x, rsp.y, rsp.yaw);
                }
                else
                {
                    Dictionary<uint, SightCache> cache = null;
                    // For a uint sight id, >> 31 gives 0 or 1, so the case is 1 when the top bit
                    // is clear (role cache) and 2 when it is set (NPC cache); 0x80000005 gives 1 +
                    // 1 = 2.
                    switch ((rsp.sight_id >> 31) + 1)
                    {
                        case 1:
                            cache = _cacheRoles;
                            break;
                        case 2:
                            cache = _cacheNpcs;
                            break;
                    }
                    // A repeated enter for a cached id keeps the first entry and its first
                    // position. New entries start with no flags, so Update will request them.
                    if (cache != null && !cache.ContainsKey(rsp.sight_id))
                    {
                        cache.Add(rsp.sight_id, new SightCache { sight_id = rsp.sight_id, x = rsp.x, y = rsp.y, yaw = rsp.yaw });
                    }
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void notify_leave_sight_rsp(GameEvent e)
        {
            // Handles a single unit leaving view. The id is removed from both caches, because its
            // kind is not checked here, and any live unit is torn down.
            NetPacket.notify_leave_sight_rsp rsp = e as NetPacket.notify_leave_sight_rsp;
            if (rsp != null && rsp.sight_id != 0)
            {
                _cacheRoles.Remove(rsp.sight_id);
                Log.Debug("leave sight single : {0}", rsp.sight_id);
                _cacheNpcs.Remove(rsp.sight_id);
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.sight_id);
                if (unit != null)
                {
                    // LeaveSight runs on the live unit before Kill.
                    unit.LeaveSight();
                    unit.Kill();
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void notify_sight_id_list_in_rsp(GameEvent e)
        {
            // Batch form of the enter notice. Unlike the single notice it does not move units that
            // already exist; only ids with no unit are cached, under the same top-bit rule.
            NetPacket.notify_sight_id_list_in_rsp rsp = e as NetPacket.notify_sight_id_list_in_rsp;
            if (rsp != null)
            {
                foreach (var info in rsp.units)
                {
                    if (info.sight_id != 0)
                    {
                        Log.Debug("enter sight multi : {0}", info.sight_id);
                        GameUnit unit = GameUnit.GetGameUnit((UnitID)info.sight_id);
                        if (unit == null)
                        {
                            Dictionary<uint, SightCache> cache = null;
                            switch ((info.sight_id >> 31) + 1)
                            {
                                case 1:
                                    cache = _cacheRoles;
                                    break;
                                case 2:
                                    cache = _cacheNpcs;
                                    break;
                            }
                            if (cache != null && !cache.ContainsKey(info.sight_id))
                            {
                                cache.Add(info.sight_id, new SightCache { sight_id = info.sight_id, x = info.x, y = info.y, yaw = info.yaw });
                            }
                        }
                    }
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void notify_sight_id_list_out_rsp(GameEvent e)
        {
            // Batch form of the leave notice, applied id by id; ids of 0 are skipped.
            NetPacket.notify_sight_id_list_out_rsp rsp = e as NetPacket.notify_sight_id_list_out_rsp;
            if (rsp != null)
            {
                foreach (var id in rsp.units)
                {
                    if (id != 0)
                    {
                        _cacheRoles.Remove(id);
                        Log.Debug("leave sight multi : {0}", id);
                        _cacheNpcs.Remove(id);
                        GameUnit unit = GameUnit.GetGameUnit((UnitID)id);
                        if (unit != null)
                        {
                            unit.LeaveSight();
                            unit.Kill();
                        }
                    }
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void get_role_show_list_rsp(GameEvent e)
        {
            // Fills role models from the show list and spawns or patches their players. If a
            // player's id is in the role cache, the player is placed at the cached position and
            // the entry is dropped at once, whether or not its flags are complete.
            NetPacket.get_role_show_list_rsp rsp = e as NetPacket.get_role_show_list_rsp;
            if (rsp != null)
            {
                foreach (var info in rsp.items)
                {
                    // Entries with no role id are skipped.
                    if (info.show_role_id <= 0)
                    {
                        continue;
                    }

                    // The local player's own role is not rebuilt from this list; MyId goes through
                    // int to uint before the comparison.
                    if (info.show_role_id == (uint)(int)RoleSystem.MyId)
                    {
                        continue;
                    }

                    Model.Role role = RoleSystem.GetOrSpawnRole((Model.RoleID)info.show_role_id);
                    role.Name = info.role_name;
                    role.GuildId = info.guild_id;
                    role.GuildName = info.guild_name;
                    role.Level = info.lv;
                    role.FightPower = info.fight_power;
                    role.HpMax = info.hp_max;
                    role.MagicId = info.magic_id;

                    // The cache entry is read before spawning so that its position is still
                    // available to the PatchStand below.
                    SightCache cache = _cacheRoles.ContainsKey(info.show_role_id) ? _cacheRoles[info.show_role_id] : null;
                    GamePlayer player = GamePlayer.SpawnOrPatch(role);
                    if (player != null && cache != null)
                    {
                        player.PatchStand(cache.x, cache.y, cache.yaw);
                        _cacheRoles.Remove(info.show_role_id);
                    }
                }
            }
        }

        // :::Event:::Net:::Rsp
        public void get_npc_info_list_rsp(GameEvent e)
        {
            // Resolves NPC info for cached entries. An item whose prototype is known and whose id
            // is cached gets its prototype id, level, hp and target. Drops are then held back for
            // item info, while other NPCs are marked complete.
            NetPacket.get_npc_info_list_rsp rsp = e as NetPacket.get_npc_info_list_rsp;
            if (rsp != null)
            {
                List<uint> ids = new List<uint>();
                foreach (var info in rsp.items)
                {
                    // Items with no instance id or no prototype id are skipped.
                    if (info.ins_id <= 0 || info.id == 0)
                    {
                        continue;
                    }

                    SightCache cache = _cacheNpcs.ContainsKey(info.ins_id) ? _cacheNpcs[info.ins_id] : null;
                    var proto = GameSystem.Singleton<NpcSystem>.Current.GetNpcProto((Model.NpcPrototype.ID)info.id);
                    if (proto != null && cache != null)
                    {
                        cache.sight_id = info.ins_id;
                        cache.proto_id = info.id;
                        // npc_cur_hp packs level in the top 8 bits and hp in the low 24:
                        // 0x05000064 gives level 5 and hp 0x64 = 100.
                        cache.Level = info.npc_cur_hp >> 24;
                        cache.Hp = info.npc_cur_hp & 0xFFFFFF;
                        cache.target_id = info.goal_id;

                        // Coin, Prop, Equip, Buff and Guildstone entries count as drops. They get
                        // only the Npc bit, and still need Drop from an item info reply plus every
                        // AttrAll bit from the attribute replies.
                        if (proto.Category == Model.UnitCategory.Coin ||
                            proto.Category == Model.UnitCategory.Prop ||
                            proto.Category == Model.UnitCategory.Equip ||
                            proto.Category == Model.UnitCategory.Buff ||
                            proto.Category == Model.UnitCategory.Guildstone)
                        {
                            AddCacheFlag(info.ins_id, SightCache.CacheFlag.Npc);
                            ids.Add(info.ins_id);
                        }
                        else
                        {
                            // Other categories get every NpcAll bit at once, so the RemoveCache
                            // call below builds them now without waiting for the attribute
                            // replies.
                            AddCacheFlag(info.ins_id, SightCache.CacheFlag.NpcAll);
                        }
                    }
                    // Called for every item that passes the id check, including ones with an
                    // unknown prototype or no cache entry. It does nothing unless the entry exists
                    // and its flags are complete.
                    RemoveCache(info.ins_id);
                }

                // 拉取掉落物品信息
                if (ids.Count > 0)
                {
                    // Drop ids are fetched four at a time. For 10 ids cntTimes is 3: two full
                    // requests carry ids 0-3 and 4-7, then a buffer of 10 % 4 = 2 carries ids 8
                    // and 9.
                    int cntTimes = ids.Count / 4 + 1;
                    for (int i = 0; i < cntTimes - 1; ++i)
                    {
                        Net.Send(new NetPacket.item_info_fet_4_req(new uint[] {
                            ids[i * 4 + 0],
                            ids[i * 4 + 1],
                            ids[i * 4 + 2],
                            ids[i * 4 + 3]
                        }));
                    }

                    // When the count is a multiple of four, the buffer has length 0; for 8 ids a
                    // request with an empty array still follows the two full ones.
                    uint[] buffer = new uint[ids.Count % 4];
                    for (int i = 0; i < buffer.Length; ++i)
                    {
                        buffer[i] = ids[(cntTimes - 1) * 4 + i];
                    }
                    Net.Send(new NetPacket.item_info_fet_4_req(buffer));
                }
            }
        }

        public void move_rsp(GameEvent e)
        {
            // Moves a live unit along its path at the reported velocity. Units not yet spawned are
            // ignored, so a cached unit keeps its enter position.
            NetPacket.move_rsp rsp = e as NetPacket.move_rsp;
            if (rsp != null)
            {
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.unitId);
                if (unit != null)
                {
                    unit.MoveSpeed = rsp.velocity;
                    unit.PatchWalk(rsp.x, rsp.y, rsp.yaw, rsp.velocity);
                }
            }
        }

        public void move_to_halt_rsp(GameEvent e)
        {
            // Stops a live unit at the reported position and facing; unknown units are ignored.
            NetPacket.move_to_halt_rsp rsp = e as NetPacket.move_to_halt_rsp;
            if (rsp != null)
            {
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.unitId);
                if (unit != null)
                {
                    unit.PatchStand(rsp.x, rsp.y, rsp.yaw);
                }
            }
        }

        public void notify_npc_next_point_rsp(GameEvent e)
        {
            // Updates the stored Npc model's map position through NpcSystem and, separately, snaps
            // any live GameNPC there with yaw 0. Either one can exist without the other.
            NetPacket.notify_npc_next_point_rsp rsp = e as NetPacket.notify_npc_next_point_rsp;
            if (rsp != null)
            {
                Model.Npc npc = GameSystem.Singleton<NpcSystem>.Current.GetNpcInfo((UnitID)rsp.npc_ins_id);
                if (npc != null)
                {
                    npc.MapX = rsp.x;
                    npc.MapY = rsp.y;
                    GameSystem.Singleton<NpcSystem>.Current.PatchNpcInfo(npc);
                }

                GameNPC unit = GameNPC.GetNPC((UnitID)rsp.npc_ins_id);
                if (unit != null)
                {
                    unit.PatchStand(rsp.x, rsp.y, 0);
                }
            }
        }

        private void role_change_target_rsp(GameEvent e)
        {
            // Sets the local player's target. A target of 0 is still applied, but only a nonzero
            // target triggers a fetch of its HpMax and Hp.
            NetPacket.role_change_target_rsp rsp = e as NetPacket.role_change_target_rsp;
            if (rsp != null)
            {
                LocalPlayer.Current.PatchTarget((UnitID)rsp.target_unit_id);
                if (rsp.target_unit_id != 0)
                {
                    Net.Send(new NetPacket.C2S_ROLE_ATTR_FET8(rsp.target_unit_id, new[] {
                        (uint)Model.AttrID.HpMax,
                        (uint)Model.AttrID.Hp,
                    }));
                }
            }
        }

        private void notify_unit_n_target_rsp(GameEvent e)
        {
            // Sets the current target of a live unit; unknown units are ignored.
            NetPacket.notify_unit_n_target_rsp rsp = e as NetPacket.notify_unit_n_target_rsp;
            if (rsp != null)
            {
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.unit_id);
                if (unit != null)
                {
                    unit.PatchTarget((UnitID)rsp.target_id);
                }
            }
        }

        private void S2C_UNIT_ATTACK16(GameEvent e)
        {
            // Plays a skill cast on the caster if it is live. Only the first target is passed on,
            // and an empty target list gives target 0.
            NetPacket.S2C_UNIT_ATTACK16 msg = e as NetPacket.S2C_UNIT_ATTACK16;
            if (msg != null)
            {
                GameUnit from = GameUnit.GetGameUnit((UnitID)msg.from_id);
                if (from != null)
                {
                    from.PathSkillCast(
                       new Model.SkillCast
                       {
                           Target = (UnitID)((msg.target_id.Length > 0) ? msg.target_id[0] : 0),
                           SkillId = (Model.WSkillPrototype.ID)msg.skill_id,
                           SkillParam = msg.skill_param,
                           x = msg.x,
                           y = msg.y,
                           Angle = msg.direction
                       }
                    );
                }
            }
        }

        private void S2C_UNIT_ATTACK(GameEvent e)
        {
            // Same handling as S2C_UNIT_ATTACK16, for the other attack packet form.
            NetPacket.S2C_UNIT_ATTACK msg = e as NetPacket.S2C_UNIT_ATTACK;
            if (msg != null)
            {
                GameUnit from = GameUnit.GetGameUnit((UnitID)msg.from_id);
                if (from != null)
                {
                    from.PathSkillCast(
                       new Model.SkillCast
                       {
                           Target = (UnitID)((msg.target_id.Length > 0) ? msg.target_id[0] : 0),
                           SkillId = (Model.WSkillPrototype.ID)msg.skill_id,
                           SkillParam = msg.skill_param,
                           x = msg.x,
                           y = msg.y,
                           Angle = msg.direction
                       }
                    );
                }
            }
        }

        private void S2C_COMBAT_FATAL_TRIGGER(GameEvent e)
        {
            NetPacket.S2C_COMBAT_FATAL_TRIGGER msg = e as NetPacket.S2C_COMBAT_FATAL_TRIGGER;
            if (msg != null)
            {
                UnitID target = (UnitID)msg.target_id;
            }
        }

        private void S2C_ROLE_AVATAR_EX_NTF(GameEvent e)
        {
            // Applies extended avatar data (level, name, guild name and colours) to a cached
            // player entry and to a live player, whichever of them exist.
            NetPacket.S2C_ROLE_AVATAR_EX_NTF rsp = e as NetPacket.S2C_ROLE_AVATAR_EX_NTF;
            if (rsp != null)
            {
                foreach (var ava in rsp.avatars)
                {
                    SightCache cache = _cacheRoles.ContainsKey(ava.unit_id) ? _cacheRoles[ava.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Level = ava.lv;
                        cache.Name = ava.role_name;
                        cache.GuildName = ava.guild_name;
                        // color_id holds the head colour above the low 4 bits and the body colour
                        // in them: 0x23 gives head 2 and body 3.
                        cache.AvatarHeadColor = (uint)(ava.color_id >> 4);
                        cache.AvatarBodyColor = (uint)(ava.color_id & 0xF);
                        AddCacheFlag(ava.unit_id, SightCache.CacheFlag.AvatarEx);
                        // Setting AvatarEx may complete the entry, and RemoveCache then builds the
                        // player; the live-player update below runs after this in either case.
                        RemoveCache(ava.unit_id);
                    }

                    GamePlayer player = GamePlayer.GetPlayer((UnitID)ava.unit_id);
                    if (player != null)
                    {
                        player.Attr.Level = ava.lv;
                        player.Attr.Name = ava.role_name;
                        player.Attr.GuildName = ava.guild_name;
                        player.Attr.AvatarHeadColor = (uint)(ava.color_id >> 4);
                        player.Attr.AvatarBodyColor = (uint)(ava.color_id & 0xF);
                        player.OnAvatarPatched();
                    }
                }
            }
        }

        private void S2C_ROLE_AVATAR_EX_NTF4(GameEvent e)
        {
            // Same handling as S2C_ROLE_AVATAR_EX_NTF, for the four-entry form that Update
            // requests.
            NetPacket.S2C_ROLE_AVATAR_EX_NTF4 rsp = e as NetPacket.S2C_ROLE_AVATAR_EX_NTF4;
            if (rsp != null)
            {
                foreach (var ava in rsp.avatars)
                {
                    SightCache cache = _cacheRoles.ContainsKey(ava.unit_id) ? _cacheRoles[ava.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Level = ava.lv;
                        cache.Name = ava.role_name;
                        cache.GuildName = ava.guild_name;
                        cache.AvatarHeadColor = (uint)(ava.color_id >> 4);
                        cache.AvatarBodyColor = (uint)(ava.color_id & 0xF);
                        AddCacheFlag(ava.unit_id, SightCache.CacheFlag.AvatarEx);
                        RemoveCache(ava.unit_id);
                    }

                    GamePlayer player = GamePlayer.GetPlayer((UnitID)ava.unit_id);
                    if (player != null)
                    {
                        player.Attr.Level = ava.lv;
                        player.Attr.Name = ava.role_name;
                        player.Attr.GuildName = ava.guild_name;
                        player.Attr.AvatarHeadColor = (uint)(ava.color_id >> 4);
                        player.Attr.AvatarBodyColor = (uint)(ava.color_id & 0xF);
                        player.OnAvatarPatched();
                    }
                }
            }
        }

        private void S2C_ROLE_AVATAR_NTF(GameEvent e)
        {
            // Applies base avatar data (sex, hp and qi percentages, equipment parts and show mask)
            // to a cached entry and to a live player.
            NetPacket.S2C_ROLE_AVATAR_NTF rsp = e as NetPacket.S2C_ROLE_AVATAR_NTF;
            if (rsp != null)
            {
                foreach (var ava in rsp.avatars)
                {
                    SightCache cache = _cacheRoles.ContainsKey(ava.unit_id) ? _cacheRoles[ava.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Sex = ava.sex;
                        // The cache keeps raw percentages, while a live player gets them converted
                        // at once through SetHpInfo and SetQiInfo.
                        cache.hp_percent = ava.hp_percent;
                        cache.qi_percent = ava.qi_percent;
                        cache.AvatarHead = ava.head;
                        cache.AvatarBody = ava.body;
                        cache.AvatarWeapon = ava.weapon;
                        cache.AvatarFashionHead = ava.fashion_head;
                        cache.AvatarFashionBody = ava.fashion_body;
                        cache.ShowFlag = ava.mask_word;
                        AddCacheFlag(ava.unit_id, SightCache.CacheFlag.Avatar);
                        RemoveCache(ava.unit_id);
                    }

                    GamePlayer player = GamePlayer.GetPlayer((UnitID)ava.unit_id);
                    if (player != null)
                    {
                        player.Attr.Sex = ava.sex;
                        Model.Attr.SetHpInfo(player.Attr, ava.hp_percent);
                        Model.Attr.SetQiInfo(player.Attr, ava.qi_percent);

                        player.Attr.AvatarHead = ava.head;
                        player.Attr.AvatarBody = ava.body;
                        player.Attr.AvatarWeapon = ava.weapon;
                        player.Attr.AvatarFashionHead = ava.fashion_head;
                        player.Attr.AvatarFashionBody = ava.fashion_body;

                        player.Attr.ShowFlag = ava.mask_word;
                        player.OnAvatarPatched();
                    }
                }
            }
        }

        private void S2C_ROLE_AVATAR_NTF4(GameEvent e)
        {
            // Same handling as S2C_ROLE_AVATAR_NTF, for the four-entry form.
            NetPacket.S2C_ROLE_AVATAR_NTF4 rsp = e as NetPacket.S2C_ROLE_AVATAR_NTF4;
            if (rsp != null)
            {
                foreach (var ava in rsp.avatars)
                {
                    SightCache cache = _cacheRoles.ContainsKey(ava.unit_id) ? _cacheRoles[ava.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Sex = ava.sex;
                        cache.hp_percent = ava.hp_percent;
                        cache.qi_percent = ava.qi_percent;
                        cache.AvatarHead = ava.head;
                        cache.AvatarBody = ava.body;
                        cache.AvatarWeapon = ava.weapon;
                        cache.AvatarFashionHead = ava.fashion_head;
                        cache.AvatarFashionBody = ava.fashion_body;
                        cache.ShowFlag = ava.mask_word;
                        AddCacheFlag(ava.unit_id, SightCache.CacheFlag.Avatar);
                        RemoveCache(ava.unit_id);
                    }

                    GamePlayer player = GamePlayer.GetPlayer((UnitID)ava.unit_id);
                    if (player != null)
                    {
                        player.Attr.Sex = ava.sex;
                        Model.Attr.SetHpInfo(player.Attr, ava.hp_percent);
                        Model.Attr.SetQiInfo(player.Attr, ava.qi_percent);
                        player.Attr.AvatarHead = ava.head;
                        player.Attr.AvatarBody = ava.body;
                        player.Attr.AvatarWeapon = ava.weapon;
                        player.Attr.AvatarFashionHead = ava.fashion_head;
                        player.Attr.AvatarFashionBody = ava.fashion_body;

                        player.Attr.ShowFlag = ava.mask_word;
                        player.OnAvatarPatched();
                    }
                }
            }
        }

        /// <summary>
        /// ORs a bit into the entry for id, looking in the role cache first. An id found in neither
        /// cache is ignored, so replies for units already built or gone change nothing.
        /// </summary>
        private void AddCacheFlag(uint id, SightCache.CacheFlag flag)
        {
            if (_cacheRoles.ContainsKey(id))
            {
                _cacheRoles[id].Flag |= flag;
            }
            else if (_cacheNpcs.ContainsKey(id))
            {
                _cacheNpcs[id].Flag |= flag;
            }
        }

        /// <summary>
        /// Builds a cached unit once its entry is complete, or at once when force is true. A role
        /// entry needs every PlayerAll bit and an NPC entry needs every NpcAll bit; while any bit
        /// is missing the entry stays for a later call.
        /// </summary>
        private void RemoveCache(uint id, bool force = false)
        {
            if (_cacheRoles.ContainsKey(id))
            {
                // This is a full-match check: with 32743 required, an entry holding 32743 minus
                // Drag (2048) does not pass.
                if ((_cacheRoles[id].Flag & SightCache.CacheFlag.PlayerAll) == SightCache.CacheFlag.PlayerAll || force)
                {
                    SightCache cache = _cacheRoles.ContainsKey(id) ? _cacheRoles[id] : null;
                    if (cache != null)
                    {
                        // Patch copies the inherited attribute set first; the fields after it are
                        // then set one by one from the cache.
                        Model.Role role = RoleSystem.GetOrSpawnRole((Model.RoleID)id);
                        role.Patch(cache);
                        role.Name = cache.Name;
                        role.GuildName = cache.GuildName;
                        role.Level = cache.Level;
                        role.Sex = cache.Sex;
                        // Percentages stored from the avatar reply become hp and qi values here.
                        Model.Attr.SetHpInfo(role.Attr, cache.hp_percent);
                        Model.Attr.SetQiInfo(role.Attr, cache.qi_percent);
                        role.AvatarHead = cache.AvatarHead;
                        role.AvatarBody = cache.AvatarBody;
                        role.AvatarFashionHead = cache.AvatarFashionHead;
                        role.AvatarFashionBody = cache.AvatarFashionBody;
                        role.AvatarHeadColor = cache.AvatarHeadColor;
                        role.AvatarBodyColor = cache.AvatarBodyColor;
                        role.AvatarWeapon = cache.AvatarWeapon;
                        role.ShowFlag = cache.ShowFlag;
                        role.Buff = cache.Buff;
                        role.Hero = cache.Hero;
                        role.Skin = cache.Skin;
                        role.Buff3 = cache.Buff3;
                        role.State = cache.State;
                        role.AttackDelta = cache.AttackDelta;
                        role.Camp = cache.Camp;
                        role.Force = cache.Force;
                        role.GuildId = cache.GuildId;

                        GamePlayer player = GamePlayer.SpawnOrPatch(role);
                        if (player != null)
                        {
                            // Cached drag state is applied again: a nonzero drag_buff_on links the
                            // buff to drag_unit_id, otherwise the link for drag_buff_id is
                            // removed.
                            if (cache.drag_buff_on != 0)
                            {
                                player.AddBuffLink(new GameUnit.BuffLink
                                {
                                    BuffId = (Model.BuffID)cache.drag_buff_id,
                                    SrcUnitId = (UnitID)cache.drag_unit_id
                                });
                            }
                            else
                            {
                                player.RemoveBuffLink((Model.BuffID)cache.drag_buff_id);
                            }

                            // Position is applied after the avatar fields and before
                            // OnAvatarPatched.
                            player.PatchStand(cache.x, cache.y, cache.yaw);
                            player.OnAvatarPatched();
                        }
                        // The role entry is dropped even when SpawnOrPatch returned null.
                        _cacheRoles.Remove(id);
                    }
                }
            }
            else if (_cacheNpcs.ContainsKey(id))
            {
                if ((_cacheNpcs[id].Flag & SightCache.CacheFlag.NpcAll) == SightCache.CacheFlag.NpcAll || force)
                {
                    SightCache cache = _cacheNpcs.ContainsKey(id) ? _cacheNpcs[id] : null;
                    if (cache != null)
                    {
                        UnitID unitId = (UnitID)cache.sight_id;
                        // An existing Npc model from NpcSystem is reused; otherwise a new one is
                        // created with this unit id.
                        Model.Npc npc = GameSystem.Singleton<NpcSystem>.Current.GetNpcInfo(unitId) ?? new Model.Npc { Id = unitId };
                        npc.ProtoId = (Model.NpcPrototype.ID)cache.proto_id;
                        var proto = GameSystem.Singleton<NpcSystem>.Current.GetNpcProto(npc.ProtoId);
                        if (proto != null)
                        {
                            // The category only chooses which debug line is written.
                            if (proto.Category == Model.UnitCategory.Coin ||
                                proto.Category == Model.UnitCategory.Prop ||
                                proto.Category == Model.UnitCategory.Equip ||
                                proto.Category == Model.UnitCategory.Buff)
                            {
                                Log.Debug("drop item info : unitid={0} protoid={1} cate={2}", cache.sight_id, npc.ProtoId, proto.Category);
                            }
                            else
                            {
                                Log.Debug("npc info : unitid={0} protoid={1} cate={2}", cache.sight_id, npc.ProtoId, proto.Category);
                            }
                        }
                        npc.Patch(cache);
                        npc.Level = cache.Level;
                        npc.Hp = cache.Hp;
                        npc.TargetId = (UnitID)cache.target_id;
                        // quality is stored as the Quality attribute rather than as a field.
                        npc.SetAttribute(Model.AttrID.Quality, cache.quality);
                        npc.Lootable = cache.lootable;
                        npc.Name = cache.Name;
                        npc.Buff = cache.Buff;
                        npc.Hero = cache.Hero;
                        npc.Skin = cache.Skin;
                        npc.Buff3 = cache.Buff3;
                        npc.State = cache.State;
                        npc.AttackDelta = cache.AttackDelta;
                        npc.Camp = cache.Camp;
                        npc.Force = cache.Force;
                        npc.GuildId = cache.GuildId;
                        // The model is stored back in NpcSystem before the GameNPC is spawned or
                        // patched from it.
                        GameSystem.Singleton<NpcSystem>.Current.PatchNpcInfo(npc);

                        GameNPC unit = GameNPC.SpawnOrPatch(npc);
                        if (unit != null)
                        {
                            // Position and yaw are set directly and then passed to PatchStand as
                            // well.
                            unit.SetPos(cache.x, cache.y);
                            unit.SetYaw(cache.yaw);
                            unit.PatchStand(cache.x, cache.y, cache.yaw);
                            // The entry is removed by the unit's Id only when a unit comes back;
                            // if SpawnOrPatch returns null, the entry stays cached with its flags
                            // complete.
                            _cacheNpcs.Remove(unit.Id);
                        }
                    }
                }
            }
        }

        private void avatar_change_ntf(GameEvent e)
        {
            // Requests fresh base and extended avatar data for one unit. The replies come back
            // through S2C_ROLE_AVATAR_NTF and S2C_ROLE_AVATAR_EX_NTF.
            NetPacket.avatar_change_ntf rsp = e as NetPacket.avatar_change_ntf;
            if (rsp != null)
            {
                Net.Send(new NetPacket.C2S_ROLE_AVATAR_FET(rsp.unit_id));
                Net.Send(new NetPacket.C2S_ROLE_AVATAR_EX_FET(rsp.unit_id));
            }
        }

        private void role_revive_ntf(GameEvent e)
        {
            NetPacket.role_revive_ntf rsp = e as NetPacket.role_revive_ntf;
            if (rsp != null)
            {
                // The revive list is rebuilt from scratch, and types of 0 or less are skipped.
                // revive_need_time is read at the same index, so it must be at least as long as
                // revive_type; a need time of 30 gives a 30-second Duration.
                GameSystem.Singleton<ReviveSystem>.Current.Clear();
                for (int i = 0; i < rsp.revive_type.Length; ++i)
                {
                    if (rsp.revive_type[i] > 0)
                    {
                        GameSystem.Singleton<ReviveSystem>.Current.PatchInfo(new Model.Revive
                        {
                            Type = rsp.revive_type[i],
                            Duration = TimeSpan.FromSeconds(rsp.revive_need_time[i])
                        });
                    }
                }
                // Listeners are told the list changed even when every type was skipped.
                GameEvent.Notify(EventID.RoleReviveList);
            }
        }

        private void role_revive_list_fet_rsp(GameEvent e)
        {
            // Same rebuild as role_revive_ntf, for the fetched list.
            NetPacket.role_revive_list_fet_rsp rsp = e as NetPacket.role_revive_list_fet_rsp;
            if (rsp != null)
            {
                GameSystem.Singleton<ReviveSystem>.Current.Clear();
                for (int i = 0; i < rsp.revive_type.Length; ++i)
                {
                    if (rsp.revive_type[i] > 0)
                    {
                        GameSystem.Singleton<ReviveSystem>.Current.PatchInfo(new Model.Revive
                        {
                            Type = rsp.revive_type[i],
                            Duration = TimeSpan.FromSeconds(rsp.revive_need_time[i])
                        });
                    }
                }
                GameEvent.Notify(EventID.RoleReviveList);
            }
        }

        private void pickup_loot_rsp(GameEvent e)
        {
            NetPacket.pickup_loot_rsp rsp = e as NetPacket.pickup_loot_rsp;
            if (rsp != null)
            {
                // Passes the unit id, item id and count on as a loot event; no model state changes
                // here.
                GameEvent.Notify(new GameEvents.EventLootPicked(rsp.unit_id, rsp.id, rsp.cnt));
            }
        }

        private void role_level_up_ntf(GameEvent e)
        {
            NetPacket.role_level_up_ntf rsp = e as NetPacket.role_level_up_ntf;
            if (rsp != null)
            {
                // Level is set on the role model and on the live unit separately, each only if it
                // exists, and the event is raised either way.
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.unit_id);
                if (role != null)
                {
                    role.Level = rsp.level;
                }

                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.unit_id);
                if (unit != null)
                {
                    unit.Attr.Level = rsp.level;
                }

                GameEvent.Notify(new GameEvents.EventLevelUp(rsp.unit_id, rsp.level));
            }
        }

        private void item_info_fet_rsp(GameEvent e)
        {
            // Stores a drop's name, quality and ownership in its cached NPC entry and sets Drop.
            // The drop also needs every AttrAll bit before RemoveCache builds it.
            NetPacket.item_info_fet_rsp rsp = e as NetPacket.item_info_fet_rsp;
            if (rsp != null)
            {
                foreach (var info in rsp.Infos)
                {
                    SightCache cache = _cacheNpcs.ContainsKey(info.unit_id) ? _cacheNpcs[info.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Name = info.name;
                        cache.quality = info.quality;
                        // is_mine is stored as lootable and later copied to Npc.Lootable.
                        cache.lootable = info.is_mine;
                        AddCacheFlag(info.unit_id, SightCache.CacheFlag.Drop);
                        RemoveCache(info.unit_id);
                    }
                }
            }
        }

        private void item_info_fet_4_rsp(GameEvent e)
        {
            // Same handling as item_info_fet_rsp, for the four-entry replies requested in
            // get_npc_info_list_rsp.
            NetPacket.item_info_fet_4_rsp rsp = e as NetPacket.item_info_fet_4_rsp;
            if (rsp != null)
            {
                foreach (var info in rsp.Infos)
                {
                    SightCache cache = _cacheNpcs.ContainsKey(info.unit_id) ? _cacheNpcs[info.unit_id] : null;
                    if (cache != null)
                    {
                        cache.Name = info.name;
                        cache.quality = info.quality;
                        cache.lootable = info.is_mine;
                        AddCacheFlag(info.unit_id, SightCache.CacheFlag.Drop);
                        RemoveCache(info.unit_id);
                    }
                }
            }
        }

        private void affect_ntf(GameEvent e)
        {
            NetPacket.affect_ntf rsp = e as NetPacket.affect_ntf;
            if (rsp != null)
            {
                // Forwards the attacker and parameter to the live unit's Entity; no cache is
                // consulted.
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.target_id);
                if (unit != null)
                {
                    unit.Entity.OnAffect((UnitID)rsp.atk_id, rsp.param);
                }
            }
        }

        private void role_attr_get_all_rsp(GameEvent e)
        {
            // Full attribute dump: value i is attribute id 1 + i, so index 0 sets id 1 and index 4
            // sets id 5. It is applied to the role model, which also raises EventPatchRoleInfo,
            // and to the live unit.
            NetPacket.S2C_ROLE_ATTR_ALL_NTF rsp = e as NetPacket.S2C_ROLE_ATTR_ALL_NTF;
            if (rsp != null)
            {
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.role_id);
                if (role != null)
                {
                    for (int i = 0; i < rsp.attr_value.Length; i++)
                    {
                        role.SetAttribute((Model.AttrID)(1 + i), rsp.attr_value[i]);
                    }
                    GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)role.Id));
                }

                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.role_id);
                if (unit != null)
                {
                    for (int i = 0; i < rsp.attr_value.Length; i++)
                    {
                        unit.SetAttribute((Model.AttrID)(1 + i), rsp.attr_value[i]);
                    }
                }
            }
        }

        private void role_attr_get_chunk_rsp(GameEvent e)
        {
            // A contiguous run starting at attr_chunk_start_id: a start of 10 with three values
            // sets ids 10, 11 and 12 on the role and on the live unit.
            NetPacket.S2C_ROLE_ATTR_CHUNK_NTF rsp = e as NetPacket.S2C_ROLE_ATTR_CHUNK_NTF;
            if (rsp != null)
            {
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.role_id);
                if (role != null)
                {
                    for (int i = 0; i < rsp.attr_value.Length; i++)
                    {
                        role.SetAttribute((Model.AttrID)(rsp.attr_chunk_start_id + i), rsp.attr_value[i]);
                    }
                    GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)role.Id));
                }

                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.role_id);
                if (unit != null)
                {
                    for (int i = 0; i < rsp.attr_value.Length; i++)
                    {
                        unit.SetAttribute((Model.AttrID)(rsp.attr_chunk_start_id + i), rsp.attr_value[i]);
                    }
                }
            }
        }

        private void role_attr_get_group_rsp(GameEvent e)
        {
            // Grouped attributes. Only group 1 is handled, and it sets Age from the first value,
            // so its replies must carry at least one value. A missing role ends the handler, and
            // live units are not updated here.
            NetPacket.S2C_ROLE_ATTR_GROUP_NTF rsp = e as NetPacket.S2C_ROLE_ATTR_GROUP_NTF;
            if (rsp != null)
            {
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.role_id);
                if (role == null)
                {
                    return;
                }

                switch (rsp.attr_group_id)
                {
                    case 1:
                        role.SetAttribute(Model.AttrID.Age, rsp.attr_value[0]);
                        GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)role.Id));
                        break;
                    default:
                        break;
                }
            }
        }

        private void role_attr_get_for_1_rsp(GameEvent e)
        {
            NetPacket.S2C_ROLE_ATTR_NTF rsp = e as NetPacket.S2C_ROLE_ATTR_NTF;
            // A single attribute; an id of 0 is ignored. Besides EventPatchRoleInfo, the Currency
            // event is raised whenever the role exists.
            if (rsp != null && rsp.attr.id != 0)
            {
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.role_id);
                if (role != null)
                {
                    role.SetAttribute((Model.AttrID)rsp.attr.id, rsp.attr.value);
                    GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)role.Id));
                    GameEvent.Notify(EventID.Currency);
                }

                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.role_id);
                if (unit != null)
                {
                    unit.SetAttribute((Model.AttrID)rsp.attr.id, rsp.attr.value);
                }
            }
        }

        private void role_attr_get_for_8_rsp(GameEvent e)
        {
            // Up to eight attributes, skipping entries with id 0. They are applied to the role
            // model and the live unit, then also routed into the sight cache so that a pending
            // entry can complete.
            NetPacket.S2C_ROLE_ATTR_NTF8 rsp = e as NetPacket.S2C_ROLE_ATTR_NTF8;
            if (rsp != null)
            {
                Model.Role role = RoleSystem.GetRole((Model.RoleID)rsp.role_id);
                if (role != null)
                {
                    foreach (var attr in rsp.attrs)
                    {
                        if (attr.id != 0)
                        {
                            role.SetAttribute((Model.AttrID)attr.id, attr.value);
                        }
                    }
                    GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)role.Id));
                }

                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.role_id);
                if (unit != null)
                {
                    foreach (var attr in rsp.attrs)
                    {
                        if (attr.id != 0)
                        {
                            unit.SetAttribute((Model.AttrID)attr.id, attr.value);
                        }
                    }
                }

                Dictionary<uint, SightCache> cache = null;
                // The same top-bit rule as in the enter notices picks the cache for this id.
                switch ((rsp.role_id >> 31) + 1)
                {
                    case 1:
                        cache = _cacheRoles;
                        break;
                    case 2:
                        cache = _cacheNpcs;
                        break;
                }
                if (cache != null && cache.ContainsKey(rsp.role_id))
                {
                    // Only entries already marked Send take values here; a cached entry that has
                    // not been requested yet ignores the reply.
                    if ((cache[rsp.role_id].Flag & SightCache.CacheFlag.Send) != 0)
                    {
                        foreach (var attr in rsp.attrs)
                        {
                            // Each of the nine fetched attributes fills its field and sets its
                            // matching bit; any other id goes into the entry's attribute set
                            // without setting a flag.
                            switch ((Model.AttrID)attr.id)
                            {
                                case Model.AttrID.Buff:
                                    cache[rsp.role_id].Buff = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Buff);
                                    break;
                                case Model.AttrID.Hero:
                                    cache[rsp.role_id].Hero = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Hero);
                                    break;
                                case Model.AttrID.Skin:
                                    cache[rsp.role_id].Skin = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Skin);
                                    break;
                                case Model.AttrID.Buff3:
                                    cache[rsp.role_id].Buff3 = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Buff3);
                                    break;
                                case Model.AttrID.State:
                                    cache[rsp.role_id].State = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.State);
                                    break;
                                case Model.AttrID.AttackDelta:
                                    cache[rsp.role_id].AttackDelta = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.AttackDelta);
                                    break;
                                case Model.AttrID.Camp:
                                    cache[rsp.role_id].Camp = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Camp);
                                    break;
                                case Model.AttrID.Force:
                                    cache[rsp.role_id].Force = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.Force);
                                    break;
                                case Model.AttrID.GuildId:
                                    cache[rsp.role_id].GuildId = attr.value;
                                    AddCacheFlag(rsp.role_id, SightCache.CacheFlag.GuildId);
                                    break;
                                default:
                                    cache[rsp.role_id].SetAttribute((Model.AttrID)attr.id, attr.value);
                                    break;
                            }
                        }
                        // Called once after all the attributes in the reply. Completion needs all
                        // nine bits, and these come from the two separate requests sent in Update.
                        RemoveCache(rsp.role_id);
                    }
                }
            }
        }

        private void S2C_NPC_DIRECTION_NTF(GameEvent e)
        {
            // Sets the yaw of a live unit directly; cached units keep their enter yaw.
            NetPacket.S2C_NPC_DIRECTION_NTF rsp = e as NetPacket.S2C_NPC_DIRECTION_NTF;
            if (rsp != null)
            {
                GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.unit_id);
                if (unit != null)
                {
                    unit.Yaw = rsp.direction;
                }
            }
        }

        private void S2C_UNIT_DRAG_NTF(GameEvent e)
        {
            // Starts or ends a drag. A positive is_on links the buff to the controlling unit;
            // otherwise the buff link is removed from the controlled unit.
            NetPacket.S2C_UNIT_DRAG_NTF rsp = e as NetPacket.S2C_UNIT_DRAG_NTF;
            if (rsp != null)
            {
                if (rsp.is_on > 0)
                {
                    GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.be_control_unit_id);
                    if (unit != null)
                    {
                        unit.AddBuffLink(new GameUnit.BuffLink
                        {
                            BuffId = (Model.BuffID)rsp.buff_id,
                            SrcUnitId = (UnitID)rsp.control_unit_id
                        });
                    }
                }
                else
                {
                    GameUnit unit = GameUnit.GetGameUnit((UnitID)rsp.be_control_unit_id);
                    if (unit != null)
                    {
                        unit.RemoveBuffLink((Model.BuffID)rsp.buff_id);
                    }
                }

                // The drag state is also stored in a cached player entry so that RemoveCache can
                // apply it again. Only the role cache is consulted, so a cached NPC gets no Drag
                // bit.
                SightCache cache = _cacheRoles.ContainsKey(rsp.be_control_unit_id) ? _cacheRoles[rsp.be_control_unit_id] : null;
                if (cache != null)
                {
                    cache.drag_buff_id = rsp.buff_id;
                    cache.drag_buff_on = rsp.is_on;
                    cache.drag_unit_id = rsp.control_unit_id;
                    AddCacheFlag(rsp.be_control_unit_id, SightCache.CacheFlag.Drag);
                    // This may complete the entry if every other player bit is already set.
                    RemoveCache(rsp.be_control_unit_id);
                }
            }
        }
    }
}
