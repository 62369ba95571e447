using System;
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
        /// <summary>A body of a fixed size: the values, then zeros.</summary>
        internal static byte[] Sized(int size, params object[] values)
        {
            var body = Online.Body(values);
            Array.Resize(ref body, size);
            return body;
        }

        internal static uint[] Ids(byte[] body)
        {
            return Enumerable.Range(0, body.Length / 4).Select(i => BitConverter.ToUInt32(body, i * 4)).ToArray();
        }

        /// <summary>In the world and in level 801 (scene 1001), the local player standing at (15, -2.5).</summary>
        internal static StandInServer InLevel()
        {
            var server = Online.InWorld();
            server.Send("notify_role_change_level_rsp", Online.Body(801u));
            byte[] begin = null;
            Assert.True(Online.Until(() => (begin = server.WaitFor("level_play_begin_req", TimeSpan.Zero)) != null, 5));
            Assert.Equal(1001u, BitConverter.ToUInt32(begin, 0));
            server.Send("role_enter_level_ntf", Online.Body(801u, 1500, -250, 180u, 0u));
            Assert.True(Online.Until(() => LocalPlayer.Current != null && LocalPlayer.Current.Pos.x == 15f, 5), string.Join("\n", Online.Log));
            return server;
        }

        [Fact]
        public void ChangeLevelLoadsTheSceneAsksToBeginAndEnterSpawnsTheLocalPlayer()
        {
            Cafe.GameEvents.EventLevelEntered entered = null;
            GameEvent.Listen(this, EventID.LevelEntered, e => entered = (Cafe.GameEvents.EventLevelEntered)e);
            try
            {
                using (InLevel())
                {
                    Assert.Equal(801u, entered.LevelId);
                    Assert.Equal(180u, entered.Countdown);
                    Assert.Equal((LevelID)801, GameWorld.Current.CurrentLevel.LevelId);
                    var me = RoleSystem.Myself();
                    Assert.Equal((801u, 15f, -2.5f, 90u), (me.MapId, me.MapX, me.MapY, me.MapDir));
                    Assert.Equal((UnitID)1, LocalPlayer.Current.UnitId);
                    Assert.Equal(-2.5f, LocalPlayer.Current.Pos.y);
                    Assert.Equal(90u, LocalPlayer.Current.Yaw);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        /// <summary>Waits until the client sends a frame with that id whose body starts with that unit id; its body as uints.</summary>
        internal static uint[] Fetched(StandInServer server, string id, uint unit)
        {
            uint[] body = null;
            Assert.True(Online.Until(() => (body = server.Frames.Where(f => f.Id == id).Select(f => Ids(f.Body)).FirstOrDefault(b => b[0] == unit)) != null, 5), id);
            return body;
        }

        static readonly object[] SightAttrs = { (uint)AttrID.Buff, 4u, (uint)AttrID.Hero, 2u, (uint)AttrID.Skin, 3u, (uint)AttrID.Buff3, 0u,
            (uint)AttrID.State, 0u, (uint)AttrID.AttackDelta, 5u, (uint)AttrID.Camp, 1u, (uint)AttrID.Force, 6u };

        [Fact]
        public void UnitsInSightAreFetchedSpawnedMovedAndRemoved()
        {
            using (var server = InLevel())
            {
                // A player comes into sight: the scene fetches its attributes, avatars and drag link, then spawns it.
                server.Send("notify_enter_sight_rsp", Online.Body((byte)1, 7u, 2000, 3000, (byte)0));
                Assert.Equal(new uint[] { 7, 312, 33, 34, 315, 310, 20, 102, 37 }, Fetched(server, "C2S_ROLE_ATTR_FET8", 7));
                Assert.Equal(new uint[] { 7, 0, 0, 0 }, Fetched(server, "C2S_ROLE_AVATAR_FET4", 7));
                Assert.Equal(new uint[] { 7, 0, 0, 0 }, Fetched(server, "C2S_ROLE_AVATAR_EX_FET4", 7));
                Assert.Equal(new uint[] { 7, 0, 0, 0 }, Fetched(server, "C2S_UNIT_DRAG4", 7));
                server.Send("S2C_ROLE_ATTR_NTF8", Online.Body(new object[] { 7u }.Concat(SightAttrs).ToArray()));
                server.Send("S2C_ROLE_ATTR_NTF8", Sized(68, 7u, (uint)AttrID.GuildId, 9u));
                server.Send("S2C_ROLE_AVATAR_NTF4", Sized(124, 7u, (byte)1, (byte)50, (byte)80, 11u, 12u, 13u, 0u, 0u, 0u));
                server.Send("S2C_ROLE_AVATAR_EX_NTF4", Sized(476, 7u, (byte)12, (byte)0, ("Rival", 32), ("Wolves", 32), ("", 48), (byte)0x21));
                server.Send("S2C_UNIT_DRAG_NTF", Online.Body(5u, 1u, 7u, (byte)1));
                Assert.True(Online.Until(() => GamePlayer.GetPlayer((UnitID)7) != null, 5));
                var rival = GamePlayer.GetPlayer((UnitID)7);
                Assert.Equal((20f, 30f, 90u), (rival.Pos.x, rival.Pos.y, rival.Yaw));
                Assert.Equal(("Rival", "Wolves", 12u, 9u, 11u), (rival.Attr.Name, rival.Attr.GuildName, rival.Attr.Level, (uint)rival.Attr.GuildId, rival.Attr.AvatarHead));
                Assert.Equal((2u, 1u), (rival.Attr.AvatarHeadColor, rival.Attr.AvatarBodyColor));
                Assert.Equal(new[] { (BuffID)3002 }, rival.GetBuff().Select(b => b.Id));
                Assert.Equal(((BuffID)5, (UnitID)1), (rival.GetBuffLinks()[0].BuffId, rival.GetBuffLinks()[0].SrcUnitId));
                Assert.Equal("Rival", RoleSystem.GetRole((RoleID)7).Name);

                // Moves: walking and halting units take the position and yaw the server gives (a yaw byte of 64 is 0 degrees).
                server.Send("move_rsp", Online.Body(7u, 2500, 3500, (byte)0, 300u));
                server.Send("move_to_halt_rsp", Online.Body(1u, -100, 200, (byte)64));
                Assert.True(Online.Until(() => LocalPlayer.Current.Pos.x == -1f, 5));
                Assert.Equal((25f, 35f, 300f), (rival.Pos.x, rival.Pos.y, rival.MoveSpeed));
                Assert.Equal((2f, 0u), (LocalPlayer.Current.Pos.y, LocalPlayer.Current.Yaw));

                // An NPC comes into sight in a list: its info and attributes are fetched, then it spawns and turns.
                var wolf = 0x80000005u;
                server.Send("notify_sight_id_list_in_rsp", Sized(53, (byte)1, wolf, 1000, 1000, (byte)0));
                Assert.Equal(new uint[] { wolf, 0, 0, 0 }, Fetched(server, "get_npc_info_list_req", wolf));
                Fetched(server, "C2S_ROLE_ATTR_FET8", wolf);
                server.Send("get_npc_info_list_rsp", Sized(64, 400003u, wolf, (3u << 24) | 250u, 1u));
                server.Send("S2C_ROLE_ATTR_NTF8", Online.Body(new object[] { wolf }.Concat(SightAttrs).ToArray()));
                server.Send("S2C_ROLE_ATTR_NTF8", Sized(68, wolf, (uint)AttrID.GuildId, 0u));
                server.Send("S2C_NPC_DIRECTION_NTF", Online.Body(wolf, 0u));
                Assert.True(Online.Until(() => GameNPC.GetNPC((UnitID)wolf) != null && GameNPC.GetNPC((UnitID)wolf).Yaw == 90, 5));
                var npc = GameSystem.Singleton<NpcSystem>.Current.GetNpcInfo((UnitID)wolf);
                Assert.Equal((3u, 250u, (UnitID)1), (npc.Level, npc.Hp, npc.TargetId));
                Assert.Equal(10f, GameNPC.GetNPC((UnitID)wolf).Pos.x);

                // Leaving sight removes the units; the list form tells the screens which player left.
                var left = 0;
                GameEvent.Listen(this, EventID.SightPlayerLeave, e => left = ((Cafe.GameEvents.EventSightPlayerLeave)e).RoleId);
                server.Send("notify_leave_sight_rsp", Online.Body((byte)2, wolf));
                server.Send("notify_sight_id_list_out_rsp", Sized(17, (byte)1, 7u));
                Assert.True(Online.Until(() => GamePlayer.GetPlayer((UnitID)7) == null && GameNPC.GetNPC((UnitID)wolf) == null, 5));
                GameEvent.Unlisten(this);
                Assert.Equal(7, left);
            }
        }
    }
}
