/*
 * Defines team and alliance state: Team holds its leader and member list, TeamSet maps team IDs to
 * teams, and the other set types are lists of team invites, team applications, TeamGay entries,
 * alliance invites and alliance applications. TeamMatch holds a match target, a ticket and a match
 * ID. The set types add no members beyond their base collection.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class Team
    {
        /// <summary>
        /// 队伍ID
        /// </summary>
        public AllyID AllyId { get; set; }

        public TeamID Id { get; set; }
        public RoleID Leader { get; set; }
        /// <summary>
        /// Initialised inline, so every new Team starts with an empty, non-null list.
        /// </summary>
        public List<RoleID> Buddies = new List<RoleID>();
    }

    public class TeamSet : Dictionary<TeamID, Team>
    {
    }

    public class TeamInvite
    {
        public TeamID TeamId { get; set; }
        public RoleID Inviter { get; set; }
        public RoleID Invitee { get; set; }
    }

    public class TeamInviteSet : List<TeamInvite>
    {
    }

    public class TeamApply
    {
        public TeamID TeamId { get; set; }
        public RoleID RoleId { get; set; }
    }

    public class TeamApplySet : List<TeamApply>
    {
    }

    public class TeamMatch
    {
        public WTeamTarget.ID Target { get; set; }
        public uint Ticket { get; set; }
        public uint MatchId { get; set; }
    }

    public class TeamGay
    {
        public TeamID TeamId { get; set; }
        public string RoleName { get; set; }
    }

    public class TeamGaySet : List<TeamGay>
    {
    }

    public class Ally : List<TeamID>
    {
    }

    public class AllyInvite
    {
        public TeamID TeamId { get; set; }
        public string InviterName { get; set; }
    }

    public class AllyInviteSet : List<AllyInvite>
    {
    }

    public class AllyApply
    {
        public TeamID TeamId { get; set; }
        public string RoleName { get; set; }
    }

    public class AllyApplySet : List<AllyApply>
    {
    }
}
