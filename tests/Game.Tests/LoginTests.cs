using System;
using System.Linq;
using System.Text;
using Cafe;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class LoginTests
    {
        [Fact]
        public void LoginCreatesARoleEntersTheWorldAndFallsBackWhenTheServerGoes()
        {
            using (var server = Online.InWorld())
            {
                var login = server.WaitFor("C2S_ACCOUNT_LOGIN", TimeSpan.Zero);
                Assert.Equal("tester", Encoding.UTF8.GetString(login, 0, 64).TrimEnd('\0'));
                Assert.NotNull(server.WaitFor("C2S_ACCOUNT_ROLE_LIST_FET", TimeSpan.Zero));
                Assert.NotNull(server.WaitFor("C2S_ACCOUNT_ROLE_CREATE", TimeSpan.Zero));
                Assert.Equal(1u, BitConverter.ToUInt32(server.WaitFor("C2S_GAME_ENTER", TimeSpan.Zero), 0));
                Assert.Equal(1, (int)RoleSystem.MyId);

                Assert.True(Online.Until(() => server.WaitFor("C2S_HEART_BEAT", TimeSpan.Zero) != null, 15));
                foreach (var id in new[] { "get_wl_equip_list_req", "C2S_ROLE_ATTR_FET8", "C2S_TEAM_INFO_FET", "C2S_BADGE_LIST_FET" })
                    Assert.NotNull(server.WaitFor(id, TimeSpan.Zero));

                var disconnected = false;
                GameEvent.Listen(this, EventID.NetDisconnected, e => disconnected = true);
                server.Stop();
                Assert.True(Online.Until(() => disconnected, 10));
                GameEvent.Unlisten(this);
                Assert.False(Client.Current.InState("World"));
            }
        }

        [Fact]
        public void AServerThatClosesAfterTheLoginReplySendsTheClientBackToLoginToConnectAgain()
        {
            using (var server = Online.Start("on C2S_ACCOUNT_LOGIN send S2C_ACCOUNT_LOGIN\non C2S_ACCOUNT_ROLE_LIST_FET close"))
            {
                var roleManage = false;
                Assert.True(Online.Until(() => (roleManage |= Client.Current?.InState("RoleManage") == true) && Client.Current.InState("Login")));
                Assert.True(Online.Until(() => server.Frames.Count(f => f.Id == "C2S_ACCOUNT_LOGIN") == 2));
            }
        }
    }
}
