using System;
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // TeamSystem (Scripts/GamePlayer/TeamMgr.cs): teams, invites, applies, team matching and allies.
    [Collection("host")]
    public class TeamTests
    {
        [Fact]
        public void TeamInfoInvitesAppliesAndMatchingFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                var teams = TeamSystem.Current;
                // The role's team id is set before the info push; every GetMyTeam check below
                // expects team 7's data.
                RoleSystem.Myself().TeamId = (TeamID)7;
                // The body is team 7, then 0, then member ids 1, 81 and 82 and empty slots. The
                // second test sends 3 in the second slot and GetMyAllyID returns 3, so that slot
                // is the ally id. The leader expected below is 1, the first member.
                Assert.NotNull(server.Push("S2C_TEAM_INFO", Online.Body(7u, 0u, 1u, 81u, 82u, 0u, 0u), EventID.TeamInfoUpdated));
                Assert.Equal(new[] { 1, 81, 82 }, teams.GetMyTeam().Buddies.Select(id => (int)id));
                Assert.Equal((RoleID)1, teams.GetMyTeam().Leader);
                // One brief-info request per member, in member order: each Sent call is expected
                // to return the next get_role_brief_info_req, whose first uint is that member's
                // id.
                foreach (var buddy in new[] { 1u, 81u, 82u })
                    Assert.Equal(buddy, BitConverter.ToUInt32(server.Sent("get_role_brief_info_req"), 0));
                // Wire.Pad sends 1, 7 and 9 followed by zeros up to 36 bytes; the query result is
                // expected to equal an array holding only my team.
                Assert.NotNull(server.Push("S2C_TEAM_QUERY", Wire.Pad(36, 1u, 7u, 9u), EventID.TeamQuery));
                Assert.Equal(new[] { teams.GetMyTeam() }, teams.GetQueryTeams());

                Assert.NotNull(server.Push("S2C_TEAM_INVITE", Online.Body(9u, 81u, 1u), EventID.TeamInviteNotify));
                // Reading the invite takes it off the queue: the second PeekInvite just below
                // returns null.
                var invite = teams.PeekInvite();
                Assert.Equal(((TeamID)9, (RoleID)81, (RoleID)1), (invite.TeamId, invite.Inviter, invite.Invitee));
                Assert.Null(teams.PeekInvite());
                // An apply from role 83 to team 7 is listed by GetApplies with both ids.
                Assert.NotNull(server.Push("S2C_TEAM_APPLY", Online.Body(7u, 83u), EventID.TeamApplyNotify));
                Assert.Equal(((TeamID)7, (RoleID)83), (teams.GetApplies()[0].TeamId, teams.GetApplies()[0].RoleId));
                Assert.NotNull(server.Push("S2C_TEAM_WEGAY", Online.Body(9u, ("Gus", 32)), EventID.TeamGay));
                Assert.Equal("Gus", teams.PeekGay().RoleName);

                // A match found is confirmed at once.
                Assert.NotNull(server.Push("S2C_TEAM_MATCH", Online.Body(1u, 5u, 77u), EventID.TeamMatch));
                // The match keeps target 1, ticket 5 and match id 77 from the frame's three uints.
                Assert.Equal(((WTeamTarget.ID)1, 5u, 77u), (teams.GeTeamMatch().Target, teams.GeTeamMatch().Ticket, teams.GeTeamMatch().MatchId));
                // With no answer from the test, the client sends the confirm itself: match id 77,
                // then 1.
                Assert.Equal(Online.Body(77u, 1u), server.Sent("C2S_TEAM_MATCH_CONFIRM"));

                // Answers passed on as events.
                Assert.Equal(1, server.Push("S2C_TEAM_INVITE_ACK", Online.Body(9u, 81u, 1u, 1u), EventID.TeamInviteAgree).GetProperty("InviteResult").ToInt());
                // Each ack, quit, kick and disband frame only raises an event; the property
                // checked is one uint of its body, here the applying role 83.
                Assert.Equal(83, server.Push("S2C_TEAM_APPLY_ACK", Online.Body(7u, 1u, 83u, 1u), EventID.TeamApplyAgree).GetProperty("RoleApply").ToInt());
                Assert.Equal(82, server.Push("S2C_TEAM_QUIT", Online.Body(7u, 82u), EventID.TeamQuit).GetProperty("TeamQuit").ToInt());
                Assert.Equal(81, server.Push("S2C_TEAM_KICK", Online.Body(7u, 81u), EventID.TeamKick).GetProperty("TeamKick").ToInt());
                Assert.Equal(1, server.Push("S2C_TEAM_DISBAND", Online.Body(7u, 1u), EventID.TeamDisband).GetProperty("TeamDisband").ToInt());
                // A leader change carries only the new leader, which replaces the leader of my
                // team.
                Assert.NotNull(server.Push("S2C_TEAM_LEADER_CHANGE", Online.Body(81u), EventID.TeamLeaderChanged));
                Assert.Equal((RoleID)81, teams.GetMyTeam().Leader);
                Assert.Equal("Gus", ((EventTeamGayAck)server.Push("S2C_TEAM_WEGAY_ACK", Online.Body(9u, 1u, ("Gus", 32)), EventID.TeamGayAck)).RoleName);
                // The NTF form carries two team ids and two names; the event exposes both ids and
                // the second name.
                var pair = (EventTeamGayNtf)server.Push("S2C_TEAM_WEGAY_NTF", Online.Body(7u, 9u, ("Ann", 32), ("Gus", 32)), EventID.TeamGayNtf);
                Assert.Equal((7u, 9u, "Gus"), (pair.TeamId1, pair.TeamId2, pair.RoleName2));
                // The confirm answer's third uint is read back as the event's TeamACK property.
                Assert.Equal(1, server.Push("S2C_TEAM_MATCH_CONFIRM", Online.Body(77u, 1u, 1u), EventID.TeamMatchConfirm).GetProperty("TeamACK").ToInt());
            }
        }

        [Fact]
        public void AllyListsInvitesAndLeavingFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                var teams = TeamSystem.Current;
                RoleSystem.Myself().TeamId = (TeamID)7;
                // Ally id 3 is taken from the second slot of the team info body.
                Assert.NotNull(server.Push("S2C_TEAM_INFO", Online.Body(7u, 3u, 1u, 0u, 0u, 0u, 0u), EventID.TeamInfoUpdated));
                Assert.Equal(3u, teams.GetMyAllyID());
                // After a leading byte, each entry is a team id, a second id and a name; the two
                // entries make the ally list 10, 11.
                Assert.NotNull(server.Push("S2C_ALLY_INFO", Wire.Pad(321, (byte)1, 10u, 90u, ("Hawks", 32), 11u, 91u, ("Owls", 32)), EventID.AllyInfoUpdate));
                Assert.Equal(new[] { 10, 11 }, teams.GetMyAllyTeam().Select(id => (int)id));

                // The invite queue is read with PeekAllyInvite; the name comes from the frame's
                // name field.
                Assert.NotNull(server.Push("S2C_ALLY_INVITE", Online.Body(10u, ("Hal", 32)), EventID.AllyInviteNotify));
                Assert.Equal("Hal", teams.PeekAllyInvite().InviterName);
                Assert.NotNull(server.Push("S2C_ALLY_APPLY", Online.Body(12u, ("Ivy", 32)), EventID.AllyApplyNotify));
                var apply = teams.PeekAllyApply();
                Assert.Equal(((TeamID)12, "Ivy"), (apply.TeamId, apply.RoleName));
                // The invite and apply answers are only passed on as events, with the name from
                // the frame.
                Assert.Equal("Hal", server.Push("S2C_ALLY_INVITE_ACK", Online.Body(10u, 1u, ("Hal", 32)), EventID.AllyInviteAgree).GetProperty("TeamInviterName").ToString());
                Assert.Equal("Ivy", server.Push("S2C_ALLY_APPLY_ACK", Online.Body(12u, 1u, ("Ivy", 32)), EventID.AllyApplyAgree).GetProperty("RoleName").ToString());
                // A join appends team 12 to the ally list.
                Assert.Equal("Jo", ((EventAllyJoin)server.Push("S2C_ALLY_JOIN", Online.Body(12u, ("Jo", 32)), EventID.AllyJoin)).RoleName);
                Assert.Equal(new[] { 10, 11, 12 }, teams.GetMyAllyTeam().Select(id => (int)id));

                // Another team leaves; then mine is kicked and the alliance is gone for us.
                Assert.Equal(10u, ((EventAllyQuit)server.Push("S2C_ALLY_QUIT", Online.Body(10u, ("Hal", 32)), EventID.AllyQuit)).TeamId);
                Assert.Equal(new[] { 11, 12 }, teams.GetMyAllyTeam().Select(id => (int)id));
                // A kick naming my own team 7 clears the ally id to 0 and empties the list.
                Assert.NotNull(server.Push("S2C_ALLY_KICK", Online.Body(7u, ("Tester", 32)), EventID.AllyKick));
                Assert.Equal(0u, teams.GetMyAllyID());
                Assert.Empty(teams.GetMyAllyTeam());
                // After the kick, the list is still expected to be empty at the end, although this
                // info frame lists team 10.
                Assert.NotNull(server.Push("S2C_ALLY_INFO", Wire.Pad(321, (byte)1, 10u, 90u, ("Hawks", 32)), EventID.AllyInfoUpdate));
                Assert.Equal("Hawks", ((EventAllyDisband)server.Push("S2C_ALLY_DISBAND", Online.Body(("Hawks", 32)), EventID.AllyDisband)).RoleName);
                Assert.Empty(teams.GetMyAllyTeam());
            }
        }
    }
}
