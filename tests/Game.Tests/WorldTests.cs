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
    }
}
