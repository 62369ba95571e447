using System;
using System.Linq;
using System.Text;
using Cafe;
using Cafe.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class LoginTests
    {
        [Fact]
        public void LoginCreatesARoleEntersTheWorldAndComesBackWhenTheServerCloses()
        {
            // the server closes the connection at the first heartbeat, in the city
            using (var server = Online.InWorld("on C2S_HEART_BEAT close"))
            {
                // InWorld has already run until the world was entered, so a zero wait only checks
                // that these frames arrived. The login body's first 64 bytes hold the account,
                // NUL-padded, and "tester" is Start's default account.
                var login = server.WaitFor("C2S_ACCOUNT_LOGIN", TimeSpan.Zero);
                Assert.Equal("tester", Encoding.UTF8.GetString(login, 0, 64).TrimEnd('\0'));
                Assert.NotNull(server.WaitFor("C2S_ACCOUNT_ROLE_LIST_FET", TimeSpan.Zero));
                Assert.NotNull(server.WaitFor("C2S_ACCOUNT_ROLE_CREATE", TimeSpan.Zero));
                // The first four bytes of C2S_GAME_ENTER are the chosen role as a uint, and that
                // role must match RoleSystem.MyId below.
                Assert.Equal(1u, BitConverter.ToUInt32(server.WaitFor("C2S_GAME_ENTER", TimeSpan.Zero), 0));
                Assert.Equal(1, (int)RoleSystem.MyId);

                var disconnected = false;
                // The listener is registered under this test as owner, so Unlisten(this) at the
                // end removes it.
                GameEvent.Listen(this, EventID.NetDisconnected, e => disconnected = true);
                // The script closes the connection on this heartbeat, so the requests checked next
                // must have been sent before the close.
                Assert.True(Online.Until(() => server.WaitFor("C2S_HEART_BEAT", TimeSpan.Zero) != null, 15));
                foreach (var id in new[] { "get_wl_equip_list_req", "C2S_ROLE_ATTR_FET8", "C2S_TEAM_INFO_FET", "C2S_BADGE_LIST_FET" })
                    Assert.NotNull(server.WaitFor(id, TimeSpan.Zero));

                // back to Login, connected again and back in the World
                Assert.True(Online.Until(() => disconnected && server.Frames.Count(f => f.Id == "C2S_GAME_ENTER") == 2
                    && GameSystem.Singleton<NetSystem>.Current.Connected && Client.Current.InState("World"), 15));
                GameEvent.Unlisten(this);
            }
        }

        [Fact]
        public void ARefusedLoginShowsTheMessagesText()
        {
            // S2C_MSG_ERROR {message id, error id 1003}: w_msg_tip 1003's text floats on the tip layer
            using (var server = Online.Start("on C2S_ACCOUNT_LOGIN send S2C_MSG_ERROR 00000000 EB030000"))
            {
                // The text is searched on every Text object, so the check does not depend on which
                // layer shows it.
                Assert.True(Online.Until(() => UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Any(t => t.text == "等级不足。")));
                Assert.True(Client.Current.InState("Login"));
            }
        }

        [Fact]
        public void AServerThatClosesAfterTheLoginReplySendsTheClientBackToLoginToConnectAgain()
        {
            using (var server = Online.Start("on C2S_ACCOUNT_LOGIN send S2C_ACCOUNT_LOGIN\non C2S_ACCOUNT_ROLE_LIST_FET close"))
            {
                var roleManage = false;
                // RoleManage passes quickly, so |= remembers across frames that it was seen. The
                // condition holds only once RoleManage has been seen and the client is back in
                // Login.
                Assert.True(Online.Until(() => (roleManage |= Client.Current?.InState("RoleManage") == true) && Client.Current.InState("Login")));
                // A second login frame shows the client connected again after being sent back.
                Assert.True(Online.Until(() => server.Frames.Count(f => f.Id == "C2S_ACCOUNT_LOGIN") == 2));
            }
        }

        /// <summary>Answers the nth role list with that one role and runs until it is in the world.</summary>
        static void Enter(StandInServer server, uint role, int nth)
        {
            // nth counts role list requests, so the second call waits for the request that follows
            // the logout.
            Assert.True(Online.Until(() => server.Frames.Count(f => f.Id == "C2S_ACCOUNT_ROLE_LIST_FET") == nth));
            server.Send("S2C_ACCOUNT_ROLE_LIST", Wire.Pad(117, role, (byte)1, (byte)1, (byte)1, ("Role" + role, 32)));
            // The role the client enters must be the one the list offered.
            Assert.Equal(role, BitConverter.ToUInt32(server.Sent("C2S_GAME_ENTER"), 0));
            server.Send("S2C_GAME_ENTER", Online.Body(role));
            Assert.True(Online.Until(() => Client.Current.InState("World") && RoleSystem.MyId == (RoleID)role));
        }

        [Fact]
        public void AnotherRoleAfterLogoutStartsWithoutTheFirstRolesState()
        {
            using (var server = Online.Start("on C2S_ACCOUNT_LOGIN send S2C_ACCOUNT_LOGIN"))
            {
                // role 1: goods 3001, a helmet it wears, a chat line, a custom value
                Enter(server, 1, 1);
                server.Send("S2C_BACKPACK_ITEM_LIST", Wire.Pad(128, 101ul, 3001u, 2u));
                server.Send("get_wl_equip_list_rsp", Wire.Pad(97, (byte)1, 1001u, 201ul));
                server.Send("get_wl_on_equip_list_rsp", Wire.Pad(180, (uint)EquipSlot.ID.HeadSlot, 201ul));
                server.Send("chat_rsp", Wire.Pad(308, 1u, 0u, 0u, 1u, ("Role1", 32)));
                server.Send("get_role_custom_info_rsp", Wire.Pad(260, 0u, Wire.Pad(252), 9u));
                // The custom value is the last state sent for role 1, so waiting on it lets the
                // earlier packets be applied first.
                Assert.True(Online.Until(() => CustomInfo.GetValue((CustomInfo.CustomId)63) == 9, 5));
                // The item count 2 comes from the backpack packet, one chat line came from the
                // chat packet, and the maskword list holds 2.
                Assert.Equal((2u, 1, 2), (InventorySystem.GetItemCount(3001), ChatSystem.GetChatInfoCount(1), MaskwordSystem.GetMaskwordList().Count));

                // logout, then role 7: its own (empty) lists
                server.Send("S2C_GAME_LOGOUT", new byte[0]);
                Enter(server, 7, 2);
                // An empty equipped list is pushed and BagPatched is awaited, so the backpack has
                // settled before the checks.
                Assert.NotNull(server.Push("get_wl_on_equip_list_rsp", Wire.Pad(180), EventID.BagPatched));
                // The items, chat line and custom value are cleared for role 7, while the maskword
                // count stays at 2 across the role change.
                Assert.Equal((0u, 0, 2, 0u), (InventorySystem.GetItemCount(3001), ChatSystem.GetChatInfoCount(1), MaskwordSystem.GetMaskwordList().Count, CustomInfo.GetValue((CustomInfo.CustomId)63)));
                // Slot index -1 means item 201, which role 1 wore, is not in role 7's backpack.
                Assert.Equal(-1, InventorySystem.GetBackpack().GetSlotIndex((ItemID)201));
            }
        }
    }
}
