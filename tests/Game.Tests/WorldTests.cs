using System;
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    // World, level entry, sight, moves, attributes and combat: GameWorld, GameLevel and GameScene as the world state runs them.
    [Collection("host")]
    public class WorldTests
    {
        /// <summary>A body read as uints.</summary>
        internal static uint[] Ids(byte[] body)
        {
            // Consecutive 4-byte values; trailing bytes short of four are dropped, so a 10-byte
            // body gives two uints.
            return Enumerable.Range(0, body.Length / 4).Select(i => BitConverter.ToUInt32(body, i * 4)).ToArray();
        }

        /// <summary>In the world and in level 801 (scene 1001), the local player standing at (15, -2.5).</summary>
        internal static StandInServer InLevel()
        {
            var server = Online.InWorld();
            // The match frame names level 801; the change-level notice then makes the client load
            // the scene and ask to begin.
            server.Send("S2C_LEVEL_MATCH", Wire.Pad(40, 801u, 1u, 101u, 1u));
            server.Send("notify_role_change_level_rsp", Online.Body(801u));
            // The begin request's first uint is the scene, 1001 for level 801.
            Assert.Equal(1001u, BitConverter.ToUInt32(server.Sent("level_play_begin_req"), 0));
            var before = LocalPlayer.Current;
            // Level 801, x 1500 and y -250 in centimetres, then 180 (read back as the countdown)
            // and 0.
            server.Send("role_enter_level_ntf", Online.Body(801u, 1500, -250, 180u, 0u));
            // The wait is for a different LocalPlayer object, which shows that the enter notice
            // spawned a fresh local player. On failure the host log is shown.
            Assert.True(Online.Until(() => LocalPlayer.Current != before, 5), string.Join("\n", Online.Log));
            return server;
        }

        [Fact]
        public void ChangeLevelLoadsTheSceneAsksToBeginAndEnterSpawnsTheLocalPlayer()
        {
            Cafe.GameEvents.EventLevelEntered entered = null;
            var maps = new List<int>();
            // Listeners are keyed on the test object and removed in finally, so a failed assertion
            // does not leave them on GameEvent.
            GameEvent.Listen(this, EventID.LevelEntered, e => entered = (Cafe.GameEvents.EventLevelEntered)e);
            GameEvent.Listen(this, EventID.SceneRoleEntered, e => maps.Add(e.GetProperty("mapId").ToInt()));
            GameEvent.Listen(this, EventID.SceneNotifyChange, e => maps.Add(e.GetProperty("mapId").ToInt()));
            try
            {
                using (var server = InLevel())
                {
                    Assert.Equal(801u, entered.LevelId);
                    Assert.Equal(180u, entered.Countdown);
                    Assert.Equal((LevelID)801, GameWorld.Current.CurrentLevel.LevelId);
                    var me = RoleSystem.Myself();
                    // The enter notice's centimetres are stored as map units: 1500 becomes 15 and
                    // -250 becomes -2.5.
                    Assert.Equal((801u, 15f, -2.5f, 90u), (me.MapId, me.MapX, me.MapY, me.MapDir));
                    Assert.Equal((UnitID)1, LocalPlayer.Current.UnitId);
                    Assert.Equal(-2.5f, Assert.IsType<Player>(LocalPlayer.Current.Entity).transform.position.y);

                    // the older notices: the server moved me in a level, or to another scene
                    server.Send("role_enter_level_rsp", Online.Body(802u, 100, 200));
                    server.Send("notify_role_change_scene_rsp", Online.Body(1002u));
                    // Both map events must arrive, in that order, before the role's position is
                    // checked.
                    Assert.True(Online.Until(() => maps.Count == 2, 5));
                    Assert.Equal(new[] { 802, 1002 }, maps);
                    Assert.Equal((802u, 1f, 2f), (me.MapId, me.MapX, me.MapY));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        /// <summary>Waits until the client sends a frame with that id whose body starts with that unit id; its body as uints.</summary>
        internal static uint[] Fetched(StandInServer server, string id, uint unit)
        {
            uint[] body = null;
            // Frames are searched rather than taken, so several calls can find the same frame; the
            // first frame with that id whose first uint is the unit wins.
            Assert.True(Online.Until(() => (body = server.Frames.Where(f => f.Id == id).Select(f => Ids(f.Body)).FirstOrDefault(b => b[0] == unit)) != null, 5), id);
            return body;
        }

        /// <summary>
        /// Pairs of attribute id and value. Buff 4 is bit 2, which is buff 3002 by the bit rule
        /// checked in the attribute test.
        /// </summary>
        static readonly object[] SightAttrs = { (uint)AttrID.Buff, 4u, (uint)AttrID.Hero, 2u, (uint)AttrID.Skin, 3u, (uint)AttrID.Buff3, 0u,
            (uint)AttrID.State, 0u, (uint)AttrID.AttackDelta, 5u, (uint)AttrID.Camp, 1u, (uint)AttrID.Force, 6u };

        /// <summary>A player enters sight at (x, y)/100 and is spawned once the server answers the scene's fetches.</summary>
        static GamePlayer Spawn(StandInServer server, uint id, int x, int y)
        {
            // A single unit (1) at 2000, 3000 cm, which is (20, 30).
            server.Send("notify_enter_sight_rsp", Online.Body((byte)1, id, x, y, (byte)0));
            // The scene's first fetch is the drag link: the unit id and three zero uints.
            Assert.Equal(new[] { id, 0u, 0u, 0u }, Fetched(server, "C2S_UNIT_DRAG4", id));
            server.Send("S2C_ROLE_ATTR_NTF8", Online.Body(new object[] { id }.Concat(SightAttrs).ToArray()));
            // A second attribute frame sets guild id 9, which is checked as GuildId.
            server.Send("S2C_ROLE_ATTR_NTF8", Wire.Pad(68, id, (uint)AttrID.GuildId, 9u));
            server.Send("S2C_ROLE_AVATAR_NTF4", Wire.Pad(124, id, (byte)1, (byte)50, (byte)80, 11u, 12u, 13u, 0u, 0u, 0u));
            // Level 12, name, guild name, an empty field and a trailing flag byte, padded to 476
            // bytes.
            server.Send("S2C_ROLE_AVATAR_EX_NTF4", Wire.Pad(476, id, (byte)12, (byte)0, ("Rival", 32), ("Wolves", 32), ("", 48), (byte)0x21));
            server.Send("S2C_UNIT_DRAG_NTF", Online.Body(5u, 1u, id, (byte)1));
            // Spawning waits for all the answers, so the player only exists after these frames.
            Assert.True(Online.Until(() => GamePlayer.GetPlayer((UnitID)id) != null, 5));
            return GamePlayer.GetPlayer((UnitID)id);
        }

        [Fact]
        public void UnitsInSightAreFetchedSpawnedMovedAndRemoved()
        {
            using (var server = InLevel())
            {
                // A player comes into sight: the scene fetches its attributes, avatars and drag link, then spawns it.
                var rival = Spawn(server, 7, 2000, 3000);
                // The attribute fetch lists the unit id followed by eight attribute ids.
                Assert.Equal(new uint[] { 7, 312, 33, 34, 315, 310, 20, 102, 37 }, Fetched(server, "C2S_ROLE_ATTR_FET8", 7));
                Assert.Equal(new uint[] { 7, 0, 0, 0 }, Fetched(server, "C2S_ROLE_AVATAR_FET4", 7));
                Assert.Equal(new uint[] { 7, 0, 0, 0 }, Fetched(server, "C2S_ROLE_AVATAR_EX_FET4", 7));
                Assert.Equal((20f, 30f), (rival.Pos.x, rival.Pos.y));
                Assert.Equal(("Rival", "Wolves", 12u, 9u, 11u), (rival.Attr.Name, rival.Attr.GuildName, rival.Attr.Level, (uint)rival.Attr.GuildId, rival.Attr.AvatarHead));
                Assert.Equal((2u, 1u), (rival.Attr.AvatarHeadColor, rival.Attr.AvatarBodyColor));
                Assert.Equal(new[] { (BuffID)3002 }, rival.GetBuff().Select(b => b.Id));
                Assert.Equal(((BuffID)5, (UnitID)1), (rival.GetBuffLinks()[0].BuffId, rival.GetBuffLinks()[0].SrcUnitId));
                Assert.Equal("Rival", RoleSystem.GetRole((RoleID)7).Name);

                // Targets: mine is sent and its answer fetches the target's hit points; others' targets are patched.
                LocalPlayer.Current.TargetSet((UnitID)7);
                Assert.Equal(7u, BitConverter.ToUInt32(server.Sent("role_change_target_req"), 0));
                server.Send("role_change_target_rsp", Online.Body(7u));
                // The hit-point fetch is the target's id, HpMax and Hp, then six zero slots.
                var hp = new uint[] { 7, (uint)AttrID.HpMax, (uint)AttrID.Hp, 0, 0, 0, 0, 0, 0 };
                Assert.True(Online.Until(() => server.Frames.Any(f => f.Id == "C2S_ROLE_ATTR_FET8" && Ids(f.Body).SequenceEqual(hp)), 5));
                // Unit 7 now targets unit 1, the local player; this is checked as rival.Target.
                server.Send("notify_unit_n_target_rsp", Online.Body(7u, 1u));
                // an avatar change is fetched again
                server.Send("avatar_change_ntf", Online.Body(7u));
                Assert.Equal(7u, BitConverter.ToUInt32(server.Sent("C2S_ROLE_AVATAR_FET"), 0));
                Assert.Equal(7u, BitConverter.ToUInt32(server.Sent("C2S_ROLE_AVATAR_EX_FET"), 0));
                Assert.Equal((UnitID)1, rival.Target);

                // Moves: walking and halting units take the position and yaw the server gives (a yaw byte of 64 is 0 degrees).
                server.Send("move_rsp", Online.Body(7u, 2500, 3500, (byte)0, 300u));
                // The halt puts unit 1, the local player, at -100, 200 cm, which is (-1, 2).
                server.Send("move_to_halt_rsp", Online.Body(1u, -100, 200, (byte)64));
                Assert.True(Online.Until(() => LocalPlayer.Current.Pos.x == -1f, 5));
                // The move's last uint, 300, becomes the move speed unchanged.
                Assert.Equal((25f, 35f, 300f), (rival.Pos.x, rival.Pos.y, rival.MoveSpeed));
                Assert.Equal(2f, LocalPlayer.Current.Pos.y);

                // An NPC comes into sight in a list: its info and attributes are fetched, then it spawns and turns.
                var wolf = 0x80000005u;
                // One unit in the list at 1000, 1000 cm, padded to 53 bytes.
                server.Send("notify_sight_id_list_in_rsp", Wire.Pad(53, (byte)1, wolf, 1000, 1000, (byte)0));
                Assert.Equal(new uint[] { wolf, 0, 0, 0 }, Fetched(server, "get_npc_info_list_req", wolf));
                Fetched(server, "C2S_ROLE_ATTR_FET8", wolf);
                // The third uint packs the level in its top byte and the hit points in its low 24
                // bits: (3 << 24) | 250 gives level 3 and Hp 250.
                server.Send("get_npc_info_list_rsp", Wire.Pad(64, 400003u, wolf, (3u << 24) | 250u, 1u));
                server.Send("S2C_ROLE_ATTR_NTF8", Online.Body(new object[] { wolf }.Concat(SightAttrs).ToArray()));
                server.Send("S2C_ROLE_ATTR_NTF8", Wire.Pad(68, wolf, (uint)AttrID.GuildId, 0u));
                server.Send("S2C_NPC_DIRECTION_NTF", Online.Body(wolf, 0u));
                // InSight is checked instead of GetNPC alone, because the view only exists once
                // the unit is in sight.
                Assert.True(Online.Until(() => GameNPC.GetNPC((UnitID)wolf)?.InSight == true, 5));
                // The view is kept so that its destruction can be checked after the unit leaves.
                var wolfView = Assert.IsType<NpcController>(GameNPC.GetNPC((UnitID)wolf).Entity);
                var npc = GameSystem.Singleton<NpcSystem>.Current.GetNpcInfo((UnitID)wolf);
                Assert.Equal((3u, 250u, (UnitID)1), (npc.Level, npc.Hp, npc.TargetId));
                Assert.Equal(10f, GameNPC.GetNPC((UnitID)wolf).Pos.x);
                // its next waypoint moves its info and its unit
                server.Send("notify_npc_next_point_rsp", Online.Body(wolf, 2000, -500));
                // The waypoint 2000, -500 becomes (20, -5) on both the NPC info and its unit.
                Assert.True(Online.Until(() => npc.MapX == 20f, 5));
                Assert.Equal((-5f, 20f, -5f), (npc.MapY, GameNPC.GetNPC((UnitID)wolf).Pos.x, GameNPC.GetNPC((UnitID)wolf).Pos.y));

                // Leaving sight removes the units and their views; the list form tells the screens which player left.
                var left = 0;
                GameEvent.Listen(this, EventID.SightPlayerLeave, e => left = ((Cafe.GameEvents.EventSightPlayerLeave)e).RoleId);
                // The single form removes the NPC, given with kind byte 2; the list form below,
                // with one id, removes the player.
                server.Send("notify_leave_sight_rsp", Online.Body((byte)2, wolf));
                server.Send("notify_sight_id_list_out_rsp", Wire.Pad(17, (byte)1, 7u));
                // wolfView compares equal to null once the view has been destroyed, as Unity's
                // object equality does.
                Assert.True(Online.Until(() => GamePlayer.GetPlayer((UnitID)7) == null && GameNPC.GetNPC((UnitID)wolf) == null && wolfView == null, 5));
                // Removed before the last check; this test has no finally block.
                GameEvent.Unlisten(this);
                Assert.Equal(7, left);
            }
        }

        [Fact]
        public void AttributeNoticesPatchTheRoleAndItsUnitAndBuffBitsReachTheView()
        {
            var events = new List<EventID>();
            foreach (var id in new[] { EventID.RoleInfoPatched, EventID.Currency, EventID.LevelUp })
                GameEvent.Listen(this, id, e => events.Add((EventID)e.EventId));
            try
            {
                using (var server = InLevel())
                {
                    // Events raised while entering the level are dropped.
                    events.Clear();
                    server.Send("S2C_ROLE_ATTR_ALL_NTF", Wire.Pad(132, 1u, 0u, 0u, 7u, 0u, 80u, 0u, 0u, 900u));
                    server.Send("S2C_ROLE_ATTR_CHUNK_NTF", Wire.Pad(40, 1u, (uint)AttrID.Gold, 500u));
                    // Group 1 with value 30 is expected to set the role's Age.
                    server.Send("S2C_ROLE_ATTR_GROUP_NTF", Wire.Pad(40, 1u, 1u, 30u));
                    server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)AttrID.Copper, 60u));
                    server.Send("role_level_up_ntf", Online.Body(1u, 9u));
                    Assert.True(Online.Until(() => events.Contains(EventID.LevelUp), 5));
                    var me = RoleSystem.Myself();
                    // The chunk, single and level-up frames give gold 500, copper 60 and level 9;
                    // energy 80 and HpMax 900 come from the all-attributes frame.
                    Assert.Equal((500u, 60u, 80u, 30u, 900u, 9u), (me.Gold, me.Copper, me.Energy, me.Age, me.HpMax, me.Level));
                    var unit = LocalPlayer.Current.Attr;
                    // The unit's attributes receive the same values as the role; Age is checked
                    // only on the role.
                    Assert.Equal((500u, 60u, 80u, 900u, 9u), (unit.Gold, unit.Copper, unit.Energy, unit.HpMax, unit.Level));
                    var patched = EventID.RoleInfoPatched;
                    // Four patches, then one Currency event after both gold and copper changed,
                    // then LevelUp.
                    Assert.Equal(new[] { patched, patched, patched, patched, EventID.Currency, EventID.LevelUp }, events);

                    // Buff bit i of the Buff attributes is buff 3000+i, a row of w_buff; the view opens and closes the buff of each bit that turns on or off.
                    server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)AttrID.Buff, 0b110u));
                    Assert.True(Online.Until(() => Player.Current.ExistBuff(BuffType.Fly2) && Player.Current.ExistBuff(BuffType.Freeze), 5));
                    // 0b100 clears bit 1 only, so Fly2 closes and Freeze stays.
                    server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)AttrID.Buff, 0b100u));
                    Assert.True(Online.Until(() => !Player.Current.ExistBuff(BuffType.Fly2) && Player.Current.ExistBuff(BuffType.Freeze), 5));
                    // Only buff 3002 remains; its name is read from the buff table.
                    var buff = LocalPlayer.Current.GetBuff().Single();
                    Assert.Equal("冰冻", GameSystem.Singleton<BuffSystem>.Current.GetBuffProto(buff.Id).Name);
                    Assert.True(LocalPlayer.Current.TakeBuff((BuffID)3002));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void DamageReachesTheTargetsViewAfterItsDelayAndCombatNoticesPatchUnitsOfTheLatestScene()
        {
            Cafe.GameEvents.EventDebugDamage debug = null;
            GameEvent.Listen(this, EventID.DebugDamage, e => debug = (Cafe.GameEvents.EventDebugDamage)e);
            try
            {
                // Entering a level once and leaving it first means the notices below must reach
                // the units of the second, latest scene.
                using (InLevel()) { }
                using (var server = InLevel())
                {
                    var rival = Spawn(server, 7, 2000, 3000);
                    Assert.True(Online.Until(() => rival.InSight, 5));
                    var me = Player.Current;
                    var view = (NormalCharacter)rival.Entity;
                    // A cast from afar puts the caster's view where it was cast (x, y in cm), from where it walks back to its place.
                    server.Send("S2C_UNIT_ATTACK16", Wire.Pad(89, 7u, 4301u, (byte)0, 1u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u, 64u, 1000, -500));
                    Assert.True(Online.Until(() => view.transform.position.x < 11f && view.transform.position.y < -4f, 5));
                    // A hit-back affect {kind 1, x, y in cm} moves the target's view.
                    server.Send("affect_ntf", Online.Body(7u, 1u, 1, 200, 300, 4, 5));
                    Assert.True(Online.Until(() => me.transform.position.x == 2f && me.transform.position.y == 3f, 5));
                    // The electric skill 2000 (part:4 bits, type:4 bits, amount:24 bits) jolts its target's view after the damage's delay, which dies a second later.
                    server.Send("S2C_COMBAT_DAMAGE_NTF", Online.Body(2000u, (byte)2, 300u, 7u, 1u, 0x21000064u));
                    // 0x1100000A is part 1, type 1, amount 10, and 0x3200000B is part 3, type 2,
                    // amount 11.
                    server.Send("S2C_COMBAT_DAMAGE_NTF4", Wire.Pad(33, 2000u, (byte)0, 0u, 1u, 7u, 0x1100000Au, 0x3200000Bu));
                    Assert.True(Online.Until(() => me.StateMachine.CurrentState == me.SubStateData.ElectricStates, 5));
                    // Both views must reach their dead state, after the electric state is seen.
                    Assert.True(Online.Until(() => me.StateMachine.CurrentState == me.SubStateData.DeadState && view.StateMachine.CurrentState == view.SubStateData.DeadState, 5));
                    // The second uint, 777, becomes the local player's Hp.
                    server.Send("combat_unit_info_notify_rsp", Wire.Pad(48, 1u, 777u, 0u));
                    server.Send("S2C_DAMAGE_INFO", Online.Body(99u, 7u, 1u, 123u, 0u, 0u, 0u, 0u, 45u));
                    Assert.True(Online.Until(() => debug != null && LocalPlayer.Current.GetAttribute(AttrID.Hp).ToUInt() == 777u, 5));
                    // The debug event carries attacker 7, defender 1, body damage 123 and crit
                    // damage 45 from the damage info frame.
                    Assert.Equal((7u, 1u, 123u, 45u), (debug.atk_id, debug.defer_id, debug.body_damage, debug.crit_damage));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void UnitsNearTheLocalPlayerGetAViewAndLoseItFarAway()
        {
            using (var server = InLevel())
            {
                var rival = Spawn(server, 7, 2000, 3000);
                Assert.True(Online.Until(() => rival.InSight, 5));
                var view = Assert.IsType<NormalCharacter>(rival.Entity);
                // A halt at 50000 cm puts the local player 500 units away, far enough that the
                // rival loses sight and its view is destroyed.
                server.Send("move_to_halt_rsp", Online.Body(1u, 50000, 0, (byte)64));
                Assert.True(Online.Until(() => !rival.InSight && view == null, 5));
            }
        }
    }
}
