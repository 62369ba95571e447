/*
 * Exercises GuildSystem against an in-world loopback server in both directions. Pushed replies and
 * notices must update the guild list, my guild, its members, buildings and auras, and raise the
 * named event. Each send method must put an exact body on the wire under its frame id. Bodies are
 * built with Online.Body and Wire.Pad, with fixed-width strings given as (text, width) pairs.
 * Notices that raise no awaited event are followed by Online.Until polls on the state they change.
 */
using System;
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, so these share the host with the other
    /// "host" classes without overlapping.
    /// </summary>
    [Collection("host")]
    public class GuildTests
    {
        // get_guild_list_rsp entry: id, icon, chief, stone max/cur level, members, honor, money, stone, name[32], chief[32], announce[128].
        static byte[] Entry(uint id, string name) => Online.Body(id, 3u, 71u, 2u, 1u, 9u, 100u, 200u, 0u, (name, 32), ("Chief", 32), ("Welcome", 128));

        [Fact]
        public void GuildListsMyGuildMembersBuildingsAndAurasFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                var guilds = GuildSystem.Current;
                // An entry is nine uints (36 bytes) plus 32 + 32 + 128 bytes of strings, 228 in
                // all; ten entries make 2280 bytes, and the final byte makes 2281.
                Assert.NotNull(server.Push("get_guild_list_rsp", Wire.Pad(2281, Entry(5, "Lions"), Entry(6, "Foxes"), Wire.Pad(8 * 228), (byte)1), EventID.GuildList));
                // Only the two filled entries, 5 then 6, appear in the show list; the eight zeroed
                // ones don't.
                Assert.Equal(new[] { 5, 6 }, Enumerable.Range(0, guilds.GetShowlistIdCount()).Select(i => (int)guilds.GetShowlistId(i)));
                // Guild 6 carries the member count 9 and the strings from its Entry.
                Assert.Equal((9u, "Chief", "Welcome"), (guilds.GetGuild((Guild.ID)6).MemberCount, guilds.GetGuild((Guild.ID)6).LeaderName, guilds.GetGuild((Guild.ID)6).Announce));
                // The reply's first field, 7, comes back as the event's GuildId property.
                Assert.Equal(7, server.Push("search_guild_rsp", Online.Body(7u, ("Owls", 32), 1u, 72u, ("Boss", 32), 3u, 2u, 4u), EventID.GuildSearch).GetProperty("GuildId").ToInt());
                Assert.Equal(new[] { (Guild.ID)7 }, guilds.GetSearchInfos());
                Assert.Equal("Owls", guilds.GetGuildByName("Owls").Name);

                // I join guild 5: its info, members, buildings and auras become my guild's.
                server.Send("notify_role_guild_rsp", Online.Body(5u, ("Lions", 32)));
                // The role notice raises no awaited event, so the test polls until my role's guild
                // id is 5.
                Assert.True(Online.Until(() => RoleSystem.Myself().GuildId == 5, 5));
                var info = Online.Body(5u, 3u, 1u, 0u, 2u, 1u, 0, 0, 500u, 2u, 100u, 200u, ("Lions", 32), ("Tester", 32), ("Hi", 128), ("Be brave", 128), 0u, 1u, 0u, 0u, 0u);
                Assert.NotNull(server.Push("get_guild_info_rsp", info, EventID.GuildInfo));
                var mine = guilds.GetMyGuild();
                Assert.Equal(("Be brave", (WGuildAura.ID)1), (mine.Manifesto, mine.AuraIds[GuildAuraCategory.Ren]));
                // 97 bytes is an is_last byte followed by eight 12-byte member entries; role 1 has
                // auth 1 and role 61 has auth 4.
                Assert.NotNull(server.Push("get_guild_member_list_rsp", Wire.Pad(97, (byte)1, 1u, 1u, 0u, 61u, 4u, 0u), EventID.GuildMemberList));
                Assert.Equal(new[] { 1, 61 }, mine.Members.Select(m => (int)m.RoleId));
                // My role is 1 here, so my auth is the 1 in that entry.
                Assert.Equal(1, guilds.GetMyGuildAuth());
                Assert.NotNull(server.Push("promote_guild_auth_rsp", Online.Body(61u, 3u), EventID.GuildPromote));
                Assert.Equal((GuildAuth.ID)3, mine.Members[1].AuthId);
                Assert.NotNull(server.Push("demote_guild_auth_rsp", Online.Body(61u, 4u), EventID.GuildDemote));
                // Promote set member 61 to 3, and demote then set it to 4.
                Assert.Equal((GuildAuth.ID)4, mine.Members[1].AuthId);
                Assert.NotNull(server.Push("notify_add_guild_member_rsp", Online.Body(62u, 4u, 5u), EventID.GuildMemberList));
                Assert.NotNull(server.Push("transfer_guild_auth_rsp", Online.Body(61u), EventID.GuildTransfer));
                // Transferring to 61 makes it leader; the expected rows show 61 taking auth 1
                // while mine drops to 4.
                Assert.Equal(((RoleID)61, 4), (mine.LeaderId, guilds.GetMyGuildAuth()));
                Assert.Equal(new[] { (1, 4), (61, 1), (62, 4) }, mine.Members.Select(m => ((int)m.RoleId, (int)m.AuthId)));
                server.Send("notify_del_guild_member_rsp", Online.Body(62u));
                server.Send("notify_guild_announce_rsp", Online.Body(("News", 128)));
                Assert.True(Online.Until(() => mine.Announce == "News", 5));
                // The delete for 62 is sent without waiting; once the later announce notice has
                // applied, 62 must already be gone, which relies on frames being handled in order.
                Assert.Equal(new[] { 1, 61 }, mine.Members.Select(m => (int)m.RoleId));
                Assert.NotNull(server.Push("apply_guild_rsp", Online.Body(6u), EventID.GuildApply));
                // After applying to guild 6, the show list holds only guild 5.
                Assert.Equal(new[] { 5 }, Enumerable.Range(0, guilds.GetShowlistIdCount()).Select(i => (int)guilds.GetShowlistId(i)));

                server.Send("notify_guild_manifesto_rsp", Online.Body(("Stand", 128)));
                Assert.True(Online.Until(() => mine.Manifesto == "Stand", 5));
                server.Send("notify_guild_brief_rsp", Wire.Pad(84, ("Lions II", 32), 3u, 1u, 0u, 0, 0, 3u));
                // The brief notice renames my guild and sets its level to 3.
                Assert.True(Online.Until(() => mine.Name == "Lions II" && mine.Level == 3, 5));
                server.Send("notify_transfer_guild_auth_rsp", Online.Body(1u, 61u));
                // A transfer notice makes the client ask for the member list again.
                Assert.NotNull(server.Sent("get_guild_member_list_req"));

                Assert.NotNull(server.Push("get_guild_building_rsp", Online.Body(102u, 201u, 0u, 0u), EventID.GuildBuild));
                // The entries 102 and 201 come back as Stone level 2 and Buff level 1.
                Assert.Equal((2u, 1u), (guilds.GetBuildingLevel(WGuildBuildingType.ID.Stone), guilds.GetBuildingLevel(WGuildBuildingType.ID.Buff)));
                Assert.NotNull(server.Push("promote_guild_building_lv_rsp", Online.Body(202u), EventID.GUildBuildUpdate));
                // The promote reply with 202 raises Buff to level 2.
                Assert.Equal(2u, guilds.GetBuildingLevel(WGuildBuildingType.ID.Buff));
                Assert.NotNull(server.Push("S2C_GUILD_PROMOTE_ATTR", Online.Body(2u, 2u), EventID.GuildPromote));
                Assert.NotNull(server.Push("S2C_GUILD_ATTR_NTF", Online.Body(0u, 0u, 3u, 0u), EventID.GuildAttr));
                // After the promote and attribute notices, my guild's auras, ordered by category,
                // are ids 1, 2 and 3.
                Assert.Equal(new[] { 1, 2, 3 }, mine.AuraIds.OrderBy(a => a.Key).Select(a => (int)a.Value));

                // A member list longer than a page comes in pages; the last one has is_last set.
                server.Send("get_guild_member_list_rsp", Wire.Pad(97, (byte)0, 1u, 1u, 0u));
                server.Send("get_guild_member_list_rsp", Wire.Pad(97, (byte)1, 64u, 4u, 0u));
                // A page with is_last 0 holding member 1, then a last page holding 64, give
                // exactly 1 and 64, so the earlier member 61 is dropped when the pages are
                // rebuilt.
                Assert.True(Online.Until(() => mine.Members.Select(m => (int)m.RoleId).SequenceEqual(new[] { 1, 64 }), 5));
            }
        }

        [Fact]
        public void GuildRequestsPutTheirFramesOnTheWire()
        {
            using (var server = Online.InWorld())
            {
                var g = GuildSystem.Current;
                // Each row is a send call, the frame id it must use and its exact body. Calls
                // without arguments send empty bodies, both announce setters use
                // mod_guild_announce_req, and DendCreateGuildReq's two trailing zeros add nothing
                // to the body.
                foreach (var (send, id, body) in new (Action, string, byte[])[]
                {
                    (() => g.SendGetGuildList(10), "get_guild_list_req", Online.Body(10u)),
                    (() => g.SendSearchGuildReq(6, "Foxes"), "search_guild_req", Online.Body(6u, ("Foxes", 32))),
                    (() => g.DendCreateGuildReq(3, "Lions", "Welcome", 0, 0), "create_guild_req", Online.Body(3u, ("Lions", 32), ("Welcome", 128))),
                    (() => g.SendGuildApplyReq(5, "Lions"), "apply_guild_req", Online.Body(5u, ("Lions", 32))),
                    (() => g.SendGetGuildApplyListReq(), "get_guild_apply_list_req", new byte[0]),
                    (() => g.SendGuildApplyAgreeReq(1, 62), "deal_apply_guild_req", Online.Body((byte)1, 62u)),
                    (() => g.SendGuildInviteReq(63, "Ann"), "invite_guild_member_req", Online.Body(63u, ("Ann", 32))),
                    (() => g.SendGuildInviteAgreeReq(1, 5), "deal_invite_guild_member_req", Online.Body((byte)1, 5u)),
                    (() => g.SendGetGuildInfoReq(), "get_guild_info_req", new byte[0]),
                    (() => g.SendGetGuildMemberListReq(), "get_guild_member_list_req", new byte[0]),
                    (() => g.SendGuildPromoteReq(61, 3), "promote_guild_auth_req", Online.Body(61u, 3u)),
                    (() => g.SendGuildDemoteReq(61, 4), "demote_guild_auth_req", Online.Body(61u, 4u)),
                    (() => g.SendGuildKickMemberReq(61), "kick_guild_member_req", Online.Body(61u)),
                    (() => g.SendGuildTransferReq(61), "transfer_guild_auth_req", Online.Body(61u)),
                    (() => g.SendChangeGuildDesReq("News"), "mod_guild_announce_req", Online.Body(("News", 128))),
                    (() => g.SendGuildDescReq("More"), "mod_guild_announce_req", Online.Body(("More", 128))),
                    (() => g.SendGuildBuildupdateReq(2), "promote_guild_building_lv_req", Online.Body(2u)),
                    (() => g.SendGuildQuitReq(), "quit_guild_req", new byte[0]),
                    (() => g.SendGuildDisbandReq(), "disband_guild_req", new byte[0]),
                })
                {
                    send();
                    // The body is compared right after each send, so each row is checked against
                    // its own frame.
                    Assert.Equal(body, server.Sent(id));
                }

                // Answers that act in their packets: invites and applies are kept, a created guild becomes mine.
                Assert.NotNull(server.Push("notify_guild_invite_rsp", Online.Body(64u, ("Bob", 32), 8u, ("Bears", 32)), EventID.GuildInvite));
                Assert.Equal(((Guild.ID)8, "Bob"), (g.GetInviteInfo(0).GuildId, g.GetInviteInfo(0).RoleName));
                Assert.NotNull(server.Push("deal_invite_guild_member_rsp", Online.Body((byte)1, 8u), EventID.GuildInviteAgree));
                // Accepting the invite to guild 8 removes it from the kept invites.
                Assert.Equal(0, g.GetInviteInfoCount());
                Assert.NotNull(server.Push("get_guild_apply_list_rsp", Wire.Pad(33, (byte)1, 62u, 65u), EventID.GuildApplyList));
                Assert.NotNull(server.Push("deal_apply_guild_rsp", Online.Body((byte)1, 62u), EventID.GuildAgree));
                // The apply list held roles 62 and 65; agreeing to 62 leaves only 65.
                Assert.Equal((RoleID)65, g.GetApplyInfo(0).RoleId);
                Assert.Equal(1, g.GetApplyInfoCount());
                Assert.NotNull(server.Push("create_guild_rsp", Online.Body(9u), EventID.GuildCreate));
                // The created guild's id 9 becomes my role's guild id.
                Assert.Equal(9u, RoleSystem.Myself().GuildId);
                // These replies only need to raise their event; just the kick and recover replies
                // carry bodies.
                foreach (var (id, body, fired) in new[]
                {
                    ("invite_guild_member_rsp", new byte[0], EventID.GuildInvite), ("mod_guild_announce_rsp", new byte[0], EventID.GuildDesc),
                    ("kick_guild_member_rsp", Online.Body(61u), EventID.GuildKick), ("quit_guild_rsp", new byte[0], EventID.GuildQuit),
                    ("disband_guild_rsp", new byte[0], EventID.GuildDisband), ("place_guild_stone_rsp", new byte[0], EventID.CreateStone),
                    ("recover_guild_stone_rsp", Online.Body((byte)1, 2u), EventID.GuildRecover),
                })
                    Assert.NotNull(server.Push(id, body, fired));
            }
        }
    }
}
