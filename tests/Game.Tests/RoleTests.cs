/*
 * Runs the client against a scripted loopback server and checks how role traffic lands in the
 * role, inventory, equipment and revive models. Each test registers event listeners keyed on the
 * test instance, opens a server session, sends or awaits named frames, and then reads the models.
 * The finally blocks unlisten so that handlers don't outlive their test. Tests in the "host"
 * collection don't run in parallel, which matters because they share the client's static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cafe;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // RoleSystem (role list and entry, brief info, random names, other roles' equipment) and revive, over loopback.
    [Collection("host")]
    public class RoleTests
    {
        [Fact]
        public void AnExistingRoleIsEnteredWithoutCreatingOne()
        {
            // Role record: id 7, a byte 1, level 12 and sex 2 (all read back at the end), and the
            // name padded to 32 bytes.
            var role = Online.Body(7u, (byte)1, (byte)12, (byte)2, ("Hero", 32));
            // The record is followed by 78 zero bytes and hex-encoded so the script can send it as
            // the role list payload.
            var list = Convert.ToHexString(role.Concat(new byte[78]).ToArray());
            // Each client request gets a canned reply. The enter reply carries role id 7 as
            // little-endian 07000000.
            var script = "on C2S_ACCOUNT_LOGIN send S2C_ACCOUNT_LOGIN\non C2S_ACCOUNT_ROLE_LIST_FET send S2C_ACCOUNT_ROLE_LIST " + list
                + "\non C2S_GAME_ENTER send S2C_GAME_ENTER 07000000";
            var listed = false;
            GameEvent.Listen(this, EventID.RoleList, e => listed = true);
            try
            {
                using (var server = Online.Start(script))
                {
                    Assert.True(Online.Until(() => Client.Current != null && Client.Current.InState("World")));
                    // With TimeSpan.Zero the frame must already have been recorded, so the enter
                    // request went out before the client reached World.
                    Assert.Equal(7u, BitConverter.ToUInt32(server.WaitFor("C2S_GAME_ENTER", TimeSpan.Zero), 0));
                    // No create request proves that the listed role was entered directly.
                    Assert.Null(server.WaitFor("C2S_ACCOUNT_ROLE_CREATE", TimeSpan.Zero));
                    Assert.True(listed);
                    var me = RoleSystem.Myself();
                    Assert.Equal(((RoleID)7, "Hero", 12u, 2u), (RoleSystem.MyId, me.Name, me.Level, me.Sex));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void ANewClientLogsInOnceNotOnceForEachClientBeforeIt()
        {
            // The first session is disposed at once, so a second client follows it.
            using (Online.InWorld()) { }
            using (var server = Online.InWorld())
            {
                // These frames are counted for the second server only. A fetch also triggered by
                // the earlier client's login handling would make two, and Single fails.
                Assert.Single(server.Frames, f => f.Id == "C2S_ACCOUNT_ROLE_LIST_FET");
                Assert.Single(server.Frames, f => f.Id == "C2S_GAME_ENTER");
            }
        }

        [Fact]
        public void BriefInfoRandomNamesUnfixedInfoAndAnotherRolesEquipmentPatchTheModels()
        {
            var briefs = new List<int>();
            string[] names = null;
            var other = false;
            // Brief ids are recorded in arrival order: 5 from the single brief reply, then 6 from
            // the list.
            GameEvent.Listen(this, EventID.GetRoleBrief, e => briefs.Add(e.GetProperty("BriefRoleId").ToInt()));
            GameEvent.Listen(this, EventID.RoleRandomName, e => names = new[] { e.GetProperty("last_name").ToString(), e.GetProperty("first_name").ToString() });
            GameEvent.Listen(this, EventID.OtherRoleInfo, e => other = true);
            try
            {
                using (var server = Online.InWorld())
                {
                    RoleSystem.FetchRole((RoleID)5);
                    var req = server.Sent("get_role_brief_info_req");
                    // The brief request carries id 5 and a 32-byte name field that is empty after
                    // trimming NULs.
                    Assert.Equal((5u, ""), (BitConverter.ToUInt32(req, 0), Encoding.UTF8.GetString(req, 4, 32).TrimEnd('\0')));
                    server.Send("get_role_brief_info_rsp", Online.Body(5u, (byte)1, 0u, ("Friend", 32), 2u, 1u, 20u, 3000u));
                    // Two name indices, which resolve to the two strings expected in names.
                    server.Send("S2C_ACCOUNT_RANDOM_NAME", Online.Body(2u, 3u));
                    // 8 x {role, online, offline time, name, vip, occupation, level, fight power}
                    server.Send("notify_role_brief_list_rsp", Wire.Pad(456, 6u, (byte)0, 0u, ("Buddy", 32), 0u, 2u, 30u, 100u));
                    // {vip, diamond, gold, level, exp, ...}
                    server.Send("get_role_unfixed_info_rsp", Wire.Pad(40, 0u, 900u, 350u, 8u, 1234u));
                    // equipment: 6 x {part, instance, prototype, enhance level, 3 stones}, then fashion and hair style
                    var equip = Wire.Pad(196, 5u, (uint)EquipSlot.ID.HeadSlot, 9001ul, 1001u, 4u, 2001u, 0u, 0u);
                    // Fashion body 1004 and head 7 follow the 196-byte equipment block.
                    server.Send("S2C_OTHER_ROLE_INFO", equip.Concat(Online.Body(1004u, 7u)).ToArray());
                    // This is the last frame sent, and the checks below rely on the earlier frames
                    // having been handled by the time its event fires.
                    Assert.True(Online.Until(() => other, 5));

                    var friend = RoleSystem.GetRole((RoleID)5);
                    Assert.Equal(("Friend", 20u, 2u, 1u, 3000u), (friend.Name, friend.Level, friend.Vip, friend.OnlineState, friend.FightPower));
                    Assert.Equal((1004u, 7u), (friend.AvatarFashionBody, friend.AvatarFashionHead));
                    Assert.Equal(new[] { 5, 6 }, briefs);
                    Assert.Equal(("Buddy", 30u, 0u), (RoleSystem.GetRole((RoleID)6).Name, RoleSystem.GetRole((RoleID)6).Level, RoleSystem.GetRole((RoleID)6).OnlineState));
                    var me = RoleSystem.Myself();
                    // The second and third unfixed fields (900, 350) land in Gold and Copper, and
                    // the fifth (1234) lands in Exp.
                    Assert.Equal((900u, 350u, 1234ul), (me.Gold, me.Copper, me.Exp));
                    Assert.Equal(new[] { "王", "雪" }, names);
                    var slot = EquipSystem.ToSlot(EquipSlot.ID.HeadSlot);
                    Assert.Equal((ItemPrototype.ID)1001, InventorySystem.GetOtherEquips().GetSlot(slot).ProtoId);
                    // 9001 is the instance id from the head slot record. Another role's equipment
                    // is kept apart from the player's own items.
                    Assert.Null(InventorySystem.GetItem((ItemID)9001)); // not among my own items
                    var equips = GameSystem.Singleton<EquipSystem>.Current;
                    Assert.Equal((4u, 2001u), (equips.GetSlotEnhanceLevelOther(EquipSlot.ID.HeadSlot), equips.GetSlotStoneIdsOther(EquipSlot.ID.HeadSlot)[0]));
                    // the next role viewed wears nothing: none of the last one's equipment is left
                    other = false;
                    // 204 zero bytes are the 196-byte equipment block plus the two 4-byte fashion
                    // fields, so every slot is empty.
                    server.Send("S2C_OTHER_ROLE_INFO", Wire.Pad(204));
                    Assert.True(Online.Until(() => other, 5));
                    Assert.Null(InventorySystem.GetOtherEquips().GetSlot(slot));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void DyingFetchesTheReviveChoicesAndReviveIsAnswered()
        {
            var events = new List<EventID>();
            GameEvent.Listen(this, EventID.RoleReviveList, e => events.Add(EventID.RoleReviveList));
            GameEvent.Listen(this, EventID.RoleRevive, e => events.Add(EventID.RoleRevive));
            try
            {
                // Starts a session already in a level, which the death state needs.
                using (var server = WorldTests.InLevel())
                {
                    // unit state 7 (bit 6) is death: the local player asks which ways back it has
                    server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)AttrID.State, 1u << 6));
                    // The death state alone must make the client send the revive list request.
                    Assert.NotNull(server.Sent("role_revive_list_fet_req"));
                    // Four type bytes, then four durations. Only the nonzero types 1 and 2 show up
                    // in GetRevives, with 10 and 0 seconds.
                    server.Send("role_revive_list_fet_rsp", Online.Body((byte)1, (byte)2, (byte)0, (byte)0, 10u, 0u, 0u, 0u));
                    Assert.True(Online.Until(() => events.Count == 1, 5));
                    var revives = GameSystem.Singleton<ReviveSystem>.Current;
                    Assert.Equal(new[] { (1u, 10.0), (2u, 0.0) }, revives.GetRevives().Select(r => (r.Type, r.Duration.TotalSeconds)));
                    // The prototype is looked up by revive type 2 with a second argument of 0.
                    Assert.Equal("原地复活", revives.GetRevivePrototype(2, 0).Dispname);

                    // An empty body is enough to raise RoleRevive, after RoleReviveList.
                    server.Send("role_revive_rsp", new byte[0]);
                    Assert.True(Online.Until(() => events.Count == 2, 5));
                    Assert.Equal(new[] { EventID.RoleReviveList, EventID.RoleRevive }, events);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }
    }
}
