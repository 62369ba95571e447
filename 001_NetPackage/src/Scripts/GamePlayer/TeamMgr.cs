/*
 * Keeps the client's view of teams, team invitations and applications, matchmaking and ally groups
 * in step with server messages. Initialize loads the team target table and then registers one
 * handler per server packet ID; Uninitialize drops those registrations. Each handler ignores
 * events of the wrong type, updates the cached state it owns and raises a game event, so listeners
 * can read the fresh state through the getters. Invitations, applications and similar request
 * lists work as first-in first-out queues: handlers append at the end and the Peek methods remove
 * the front entry. Most getters hand out the live collections, not copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.NetPacket;
using Cafe.Model;
using Cafe.GameEvents;

namespace Cafe
{
    /// <summary>
    ///     队伍系统: 处理游戏逻辑
    /// </summary>
    public class TeamSystem : GameSystem.Singleton<TeamSystem>
    {

        /// <summary>
        /// Teams by ID; an entry is created on the first S2C_TEAM_INFO for that team and no code
        /// here removes it.
        /// </summary>
        private TeamSet _teams = new TeamSet();
        /// <summary>
        /// Pending team invitations in arrival order; S2C_TEAM_INVITE appends, PeekInvite takes
        /// from the front and ClearInvite empties the queue.
        /// </summary>
        private TeamInviteSet _invites = new TeamInviteSet();
        private TeamApplySet _applies = new TeamApplySet();
        /// <summary>
        /// IDs from the latest team query; the set drops duplicates and is replaced wholesale by
        /// each S2C_TEAM_QUERY.
        /// </summary>
        private HashSet<TeamID> _queryTeamIds = new HashSet<TeamID>();
        /// <summary>
        /// Team targets read from the w_team_target table by LoadTable, keyed by target ID.
        /// </summary>
        private Dictionary<WTeamTarget.ID, WTeamTarget> _targets = new Dictionary<WTeamTarget.ID, WTeamTarget>();
        /// <summary>
        /// A single match record, overwritten by each S2C_TEAM_MATCH.
        /// </summary>
        private TeamMatch _match = new TeamMatch();
        private TeamGaySet _gays = new TeamGaySet();
        private AllyInviteSet _allyInvites = new AllyInviteSet();
        private AllyApplySet _allyApplies = new AllyApplySet();
        /// <summary>
        /// Team IDs of the ally, rebuilt by S2C_ALLY_INFO and adjusted by the join, quit, kick and
        /// disband messages.
        /// </summary>
        private List<TeamID> allyteams = new List<TeamID>();

        public TeamSystem()
        {

        }

        public override void Initialize()
        {
            base.Initialize();
            // Targets are reloaded on every Initialize; LoadTable clears the old ones first.
            LoadTable();
            // Each registration is made with this instance as owner, and Uninitialize passes that
            // same owner to Unlisten.
            Net.Listen(this, NetPacket.ID.S2C_TEAM_INFO, S2C_TEAM_INFO);                        //TEAM INFO
            Net.Listen(this, NetPacket.ID.S2C_TEAM_LEADER_CHANGE, S2C_TEAM_LEADER_CHANGE);      //TEAM LEADER CHANGE
            Net.Listen(this, NetPacket.ID.S2C_TEAM_INVITE, S2C_TEAM_INVITE);                    //TEAM INVITE
            Net.Listen(this, NetPacket.ID.S2C_TEAM_INVITE_ACK, S2C_TEAM_INVITE_ACK);            //TEAM INVITE ACK
            Net.Listen(this, NetPacket.ID.S2C_TEAM_APPLY, S2C_TEAM_APPLY);                      //TEAM APPLY
            Net.Listen(this, NetPacket.ID.S2C_TEAM_APPLY_ACK, S2C_TEAM_APPLY_ACK);              //TEAM APPLY_ACK
            Net.Listen(this, NetPacket.ID.S2C_TEAM_QUIT, S2C_TEAM_QUIT);                        //TEAM QUIT
            Net.Listen(this, NetPacket.ID.S2C_TEAM_KICK, S2C_TEAM_KICK);                        //TEAM KICK
            Net.Listen(this, NetPacket.ID.S2C_TEAM_DISBAND, S2C_TEAM_DISBAND);                  //TEAM DISBAND
            Net.Listen(this, NetPacket.ID.S2C_TEAM_QUERY, S2C_TEAM_QUERY);                      //TEAM QUERY

            //新增组队对象相关内容
            Net.Listen(this, NetPacket.ID.S2C_TEAM_WEGAY, S2C_TEAM_WEGAY);                      //TEAM GAY
            Net.Listen(this, NetPacket.ID.S2C_TEAM_WEGAY_ACK, S2C_TEAM_WEGAY_ACK);              //TEAM GAY_ACK
            Net.Listen(this, NetPacket.ID.S2C_TEAM_WEGAY_NTF, S2C_TEAM_WEGAY_NTF);              //TEAM GAY_NTF

            //队伍匹配
            Net.Listen(this, NetPacket.ID.S2C_TEAM_MATCH, S2C_TEAM_MATCH);                      //TEAM_MATCH
            Net.Listen(this, NetPacket.ID.S2C_TEAM_MATCH_CONFIRM, S2C_TEAM_MATCH_CONFIRM);      //TEAM_MATCH_CONFIRM
           
            //新增军团相关消息
            Net.Listen(this, NetPacket.ID.S2C_ALLY_INVITE, S2C_ALLY_INVITE);                    //ALLY INVITE
            Net.Listen(this, NetPacket.ID.S2C_ALLY_INVITE_ACK, S2C_ALLY_INVITE_ACK);            //ALLY INVITE ACK
            Net.Listen(this, NetPacket.ID.S2C_ALLY_APPLY, S2C_ALLY_APPLY);                      //ALLY APPLY
            Net.Listen(this, NetPacket.ID.S2C_ALLY_APPLY_ACK, S2C_ALLY_APPLY_ACK);              //ALLY APPLY_ACK
            Net.Listen(this, NetPacket.ID.S2C_ALLY_JOIN, S2C_ALLY_JOIN);                        //ALLY JOIN
            Net.Listen(this, NetPacket.ID.S2C_ALLY_QUIT, S2C_ALLY_QUIT);                        //ALLY QUIT
            Net.Listen(this, NetPacket.ID.S2C_ALLY_KICK, S2C_ALLY_KICK);                        //ALLY KICK
            Net.Listen(this, NetPacket.ID.S2C_ALLY_DISBAND, S2C_ALLY_DISBAND);                  //ALLY DISBAND
            Net.Listen(this, NetPacket.ID.S2C_ALLY_INFO, S2C_ALLY_INFO);                        //ALLY INFO
        }

        public override void Uninitialize()
        {
            Net.Unlisten(this);
            base.Uninitialize();
        }


        public override void Update(float delta)
        {
            base.Update(delta);
        }

        /// <summary>
        /// Looks up the team ID stored on the local role; returns null when there is no local role
        /// yet or when no S2C_TEAM_INFO for that team has arrived.
        /// </summary>
        public Team GetMyTeam()
        {
            var me = RoleSystem.Myself();
            if (null != me && _teams.ContainsKey(me.TeamId))
            {
                return _teams[me.TeamId];
            }
            return null;
        }
        /// <summary>
        /// Requests role data for every buddy of the local team; does nothing when that team is not
        /// cached.
        /// </summary>
        public void FetchBuddyInfos()
        {
            var me = RoleSystem.Myself();
            if (null != me && _teams.ContainsKey(me.TeamId))
            {
                foreach (var roleId in _teams[me.TeamId].Buddies)
                {
                    RoleSystem.FetchRole(roleId);
                }
            }
        }

        public WTeamTarget GetTeamTarget(WTeamTarget.ID targetId)
        {
            return _targets.ContainsKey(targetId) ? _targets[targetId] : null;
        }

        /// <summary>
        ///     获取队伍目标列表
        /// </summary>
        public List<WTeamTarget> GetTeamTargets()
        {
            return _targets.Values.ToList();
        }

        public Team GetTeam(TeamID id)
        {
            return _teams.ContainsKey(id) ? _teams[id] : null;
        }

        //获取当前玩家的军团ID
        public uint GetMyAllyID()
        {
            var team = GetMyTeam();
            if(null != team)
            {
                return (uint)team.AllyId;
            }
            return 0;
        }

        //获取所在军团的名单
        public List<TeamID> GetMyAllyTeam()
        {
            // Returns the live list, so changes made by a caller alter the cached ally membership.
            return allyteams;
        }

        public TeamInviteSet GetInvites()
        {
            return _invites;
        }

        /// <summary>
        /// Removes the oldest invitation and returns it, or returns null when the queue is empty.
        /// </summary>
        public TeamInvite PeekInvite()
        {
            if (_invites.Count > 0)
            {
                var invite = new TeamInvite();
                invite = _invites[0];
                _invites.RemoveAt(0);
                return invite;
            }
            return null;
        }
        public void  ClearInvite()
        {
            _invites.Clear();
        }

        public TeamApplySet GetApplies()
        {
            return _applies;
        }

        public AllyApplySet GetAllyApplies()
        {
            return _allyApplies;
        }

        public AllyInviteSet GetAllyInvites()
        {
            return _allyInvites;
        }

        /// <summary>
        /// Removes and returns the oldest team application, or null when none is queued.
        /// </summary>
        public TeamApply PeekApply()
        {
            if (_applies.Count > 0)
            {
                var apply = new TeamApply();
                apply = _applies[0];
                _applies.RemoveAt(0);
                return apply;
            }
            return null;
        }

        /// <summary>
        /// Same front-removal rule for ally applications.
        /// </summary>
        public AllyApply PeekAllyApply()
        {
            if (_allyApplies.Count > 0)
            {
                var apply = new AllyApply();
                apply = _allyApplies[0];
                _allyApplies.RemoveAt(0);
                return apply;
            }
            return null;
        }

        public void ClearAllyApply()
        {
            _allyApplies.Clear();
        }
        

        /// <summary>
        /// Same front-removal rule for ally invitations.
        /// </summary>
        public AllyInvite PeekAllyInvite()
        {
            if (_allyInvites.Count > 0)
            {
                var invite = new AllyInvite();
                invite = _allyInvites[0];
                _allyInvites.RemoveAt(0);
                return invite;
            }
            return null;
        }

        public void ClearAllyInvite()
        {
            _allyInvites.Clear();
        }

        public void ClearApply()
        {
            _applies.Clear();
        }

        public TeamMatch GeTeamMatch()
        {
            return _match;
        }

        public TeamGaySet GetGays()
        {
            return _gays;
        }

        /// <summary>
        /// Removes the oldest entry but returns a new TeamGay that holds only its TeamId and
        /// RoleName, or null when the list is empty.
        /// </summary>
        public TeamGay PeekGay()
        {
            if (_gays.Count > 0)
            {
                var _gay = new TeamGay();
                _gay.TeamId = _gays[0].TeamId;
                _gay.RoleName = _gays[0].RoleName;
                _gays.RemoveAt(0);
                return _gay;
            }
            return null;
        }

        public void ClearGays()
        {
            _gays.Clear();
        }

        /// <summary>
        ///     加载队伍目标列表
        /// </summary>
        public void LoadTable()
        {
            // Clearing first makes a reload replace the table instead of merging into it; when an
            // id repeats in the table, the last row wins.
            _targets.Clear();
            var itemList = DB.QueryHelper<DB.w_team_target>.QueryAll();
            foreach (var item in itemList)
            {
                var target = new WTeamTarget();
                target.Id = (WTeamTarget.ID)item.id;
                // Only the first of the ';'-separated categories is kept, and 0 is used when the
                // text yields no entries; for "2;5" the first entry is kept.
                var split = Utility.SplitText<TeamTargetCategory>(item.cate, ';');
                target.Cate = 0 < split.Length ? split[0] : 0;
                target.Name = item.name;
                // Level IDs follow the same rule: the first entry, or 0 when there are none.
                var lvSplit = Utility.SplitText<LevelID>(item.level_id, ';');
                target.LevelId = 0 < lvSplit.Length ? lvSplit[0] : 0;
                target.Min = item.min;
                _targets[target.Id] = target;
            }
        }

        private void S2C_TEAM_INFO(GameEvent e)
        {
            if (!(e is S2C_TEAM_INFO))
            {
                return;
            }

            var packet = e as S2C_TEAM_INFO;
            var teamId = (TeamID)packet.team_id;
            // A team seen for the first time gets a new entry; later packets update that same
            // object, so references held elsewhere see the changes.
            if (false == _teams.ContainsKey(teamId))
            {
                _teams.Add(teamId, new Team());
            }
            var team = _teams[teamId];
            team.Id = teamId;
            team.AllyId = (AllyID)packet.ally_id;
            // The member list is rebuilt from scratch and zero slots are skipped, so a packet
            // listing 0, 7, 9 yields buddies 7 and 9.
            team.Buddies.Clear();
            for (var i = 0; i < packet.member.Count(); ++i)
            {
                if (0 != packet.member[i])
                {
                    team.Buddies.Add((RoleID)packet.member[i]);
                }
            }
            // The first non-zero member becomes leader; when every slot is zero, the leader set by
            // earlier packets is left as it was.
            if (team.Buddies.Count > 0)
            {
                team.Leader = team.Buddies[0];
            }
            // Role details are fetched only when the packet describes the local player's own team.
            if ((uint)RoleSystem.Myself().TeamId == packet.team_id)
            {
                FetchBuddyInfos();
            }
            // Listeners are notified last, after the team data has been updated and the fetch
            // requests sent.
            GameEvent.Notify(EventID.TeamInfoUpdated);
        }

        private void S2C_TEAM_LEADER_CHANGE(GameEvent e)
        {
            if (!(e is S2C_TEAM_LEADER_CHANGE))
            {
                return;
            }
            var packet = e as S2C_TEAM_LEADER_CHANGE;
            // The new leader is applied to the local player's cached team; no team ID from the
            // packet is used for the lookup.
            GetMyTeam().Leader = (RoleID)packet.leader;
            GameEvent.Notify(EventID.TeamLeaderChanged);
        }

        private void S2C_TEAM_INVITE(GameEvent e)
        {
            if (!(e is S2C_TEAM_INVITE))
            {
                return;
            }

            var packet = e as S2C_TEAM_INVITE;
            // The invitation is queued before the notification, so listeners can read it through
            // GetInvites or PeekInvite.
            _invites.Add(new TeamInvite
                {
                    TeamId = (TeamID)packet.team_id,
                    Inviter = (RoleID)packet.inviter,
                    Invitee = (RoleID)packet.invitee,
                }
            );
            GameEvent.Notify(EventID.TeamInviteNotify);
        }

        private void S2C_TEAM_INVITE_ACK(GameEvent e)
        {
            if (!(e is S2C_TEAM_INVITE_ACK))
            {
                return;
            }

            var packet = e as S2C_TEAM_INVITE_ACK;
            // Acknowledgements are not cached; the packet fields are passed to listeners inside an
            // event object.
            GameEvent.Notify(new EventTeamInviteAgree(packet.ack, packet.team_id, packet.invitee));
        }

        private void S2C_TEAM_APPLY(GameEvent e)
        {
            if (!(e is S2C_TEAM_APPLY))
            {
                return;
            }

            var packet = e as S2C_TEAM_APPLY;
            // Applications are queued the same way as invitations, before TeamApplyNotify is
            // raised.
            _applies.Add(new TeamApply
                {
                    TeamId = (TeamID)packet.team_id,
                    RoleId = (RoleID)packet.role_id
                }
            );
            GameEvent.Notify(EventID.TeamApplyNotify);
        }

        private void S2C_TEAM_APPLY_ACK(GameEvent e)
        {
            if (!(e is S2C_TEAM_APPLY_ACK))
            {
                return;
            }

            var packet = e as S2C_TEAM_APPLY_ACK;
            GameEvent.Notify(new EventTeamApplyResult(packet.ack, packet.role_apply));
        }

        private void S2C_TEAM_QUIT(GameEvent e)
        {
            if (!(e is S2C_TEAM_QUIT))
            {
                return;
            }

            var packet = e as S2C_TEAM_QUIT;
            // Quit, kick and disband only raise events that carry the role ID; team and buddy
            // caches stay as they are until the next S2C_TEAM_INFO rewrites them.
            GameEvent.Notify(new EventTeamQuit(packet.role_id));
        }

        private void S2C_TEAM_KICK(GameEvent e)
        {
            if (!(e is S2C_TEAM_KICK))
            {
                return;
            }

            var packet = e as S2C_TEAM_KICK;
            GameEvent.Notify(new EventTeamKick(packet.role_id));
        }

        private void S2C_TEAM_DISBAND(GameEvent e)
        {
            if (!(e is S2C_TEAM_DISBAND))
            {
                return;
            }

            var packet = e as S2C_TEAM_DISBAND;
            GameEvent.Notify(new EventTeamDisband(packet.role_id));
        }

        private void S2C_TEAM_QUERY(GameEvent e)
        {
            if (!(e is S2C_TEAM_QUERY))
            {
                return;
            }

            var packet = e as S2C_TEAM_QUERY;
            // The previous query result is discarded, and zero IDs in the reply are skipped.
            _queryTeamIds.Clear();
            foreach (var teamId in packet.teams)
            {
                if (0 != teamId)
                {
                    _queryTeamIds.Add((TeamID)teamId);
                }
            }
            GameEvent.Notify(EventID.TeamQuery);
        }

        /// <summary>
        /// Returns only queried IDs that already have a cached Team, so a team whose S2C_TEAM_INFO
        /// has not arrived is left out; the order follows HashSet enumeration.
        /// </summary>
        public List<Team> GetQueryTeams()
        {
            var teams = new List<Team>();
            foreach (var id in _queryTeamIds)
            {
                var team = TeamSystem.Current.GetTeam(id);
                if (null != team)
                {
                    teams.Add(team);
                }
            }
            return teams;
        }

        private void S2C_TEAM_WEGAY(GameEvent e)
        {
            if (!(e is S2C_TEAM_WEGAY))
            {
                return;
            }

            var packet = e as S2C_TEAM_WEGAY;
            _gays.Add(new TeamGay
            {
                TeamId = (TeamID)packet.team_id,
                RoleName = packet.name
            }
            );
            GameEvent.Notify(EventID.TeamGay);

        }

        private void S2C_TEAM_WEGAY_ACK(GameEvent e)
        {
            if (!(e is S2C_TEAM_WEGAY_ACK))
            {
                return;
            }

            var packet = e as S2C_TEAM_WEGAY_ACK;
            GameEvent.Notify(new EventTeamGayAck(packet.team_id, packet.ack, packet.name));

        }

        private void S2C_TEAM_WEGAY_NTF(GameEvent e)
        {
            if (!(e is S2C_TEAM_WEGAY_NTF))
            {
                return;
            }

            var packet = e as S2C_TEAM_WEGAY_NTF;
            // The notification pairs two teams: the first two team_id slots and the two names go
            // into the event in that order.
            GameEvent.Notify(new EventTeamGayNtf(packet.team_id[0], packet.team_id[1], packet.name1, packet.name2));

        }

        private void S2C_TEAM_MATCH(GameEvent e)
        {
            if (!(e is S2C_TEAM_MATCH))
            {
                return;
            }

            var packet = e as S2C_TEAM_MATCH;
            // The match record is updated before listeners are told, so they see the new target,
            // ticket and match ID.
            _match.Target = (WTeamTarget.ID)packet.target;
            _match.Ticket = packet.ticket;
            _match.MatchId = packet.match_id;
            GameEvent.Notify(new EventTeamMatch(packet.target,packet.match_id,packet.ticket));

            // A non-zero match ID is confirmed back to the server right away with the value 1; a
            // zero ID only updates the record and the event.
            if (packet.match_id != 0)
            {
                Net.Send(new C2S_TEAM_MATCH_CONFIRM(packet.match_id, 1));
            }

        }

        private void S2C_TEAM_MATCH_CONFIRM(GameEvent e)
        {
            if (!(e is S2C_TEAM_MATCH_CONFIRM))
            {
                return;
            }

            var packet = e as S2C_TEAM_MATCH_CONFIRM;
            GameEvent.Notify(new EventTeamMatchConfirm(packet.ack));
        }

        //改版新增军团内容
        // 军团邀请
        private void S2C_ALLY_INVITE(GameEvent e)
        {
            if (!(e is S2C_ALLY_INVITE))
            {
                return;
            }

            var packet = e as S2C_ALLY_INVITE;
            // Ally invitations are queued for PeekAllyInvite before AllyInviteNotify is raised.
            _allyInvites.Add(new AllyInvite
            {
                TeamId = (TeamID)packet.team_id,
                InviterName = packet.name
            }
            );
            GameEvent.Notify(EventID.AllyInviteNotify);
        }
        private void S2C_ALLY_INVITE_ACK(GameEvent e)
        {
            if (!(e is S2C_ALLY_INVITE_ACK))
            {
                return;
            }
            var packet = e as S2C_ALLY_INVITE_ACK;

            GameEvent.Notify(new EventAllyInviteAgree(packet.ack, packet.team_id, packet.name));
        }

        ////ALLY APPLY
        private void S2C_ALLY_APPLY(GameEvent e)
        {
            if (!(e is S2C_ALLY_APPLY))
            {
                return;
            }

            var packet = e as S2C_ALLY_APPLY;
            _allyApplies.Add(new AllyApply
            {
                TeamId = (TeamID)packet.team_id,
                RoleName = packet.name
            }
            );
            GameEvent.Notify(EventID.AllyApplyNotify);
        }

        //ALLY APPLY_ACK
        private void S2C_ALLY_APPLY_ACK(GameEvent e)
        {
            if (!(e is S2C_ALLY_APPLY_ACK))
            {
                return;
            }

            var packet = e as S2C_ALLY_APPLY_ACK;
            
            GameEvent.Notify(new EventAllyApplyResult(packet.ack, packet.team_id, packet.name));


        }
        
        //JOIN ALLY      
        private void S2C_ALLY_JOIN(GameEvent e)
        {
            if (!(e is S2C_ALLY_JOIN))
            {
                return;
            }

            var packet = e as S2C_ALLY_JOIN;
            // Appends the joining team to the ally list without checking whether it is already
            // there.
            allyteams.Add((TeamID)packet.team_id);
            GameEvent.Notify(new EventAllyJoin(packet.name, packet.team_id));
            
        }

        //QUIT ALLY
        private void S2C_ALLY_QUIT(GameEvent e)
        {
            if (!(e is S2C_ALLY_QUIT))
            {
                return;
            }

            var packet = e as S2C_ALLY_QUIT;

            var team = GetMyTeam();
            // When the leaving team is the local one, all ally membership is dropped: AllyId
            // becomes NonAlly and the list is emptied. Otherwise only the first occurrence of that
            // team's ID is removed from the list.
            if ((uint)team.Id == packet.team_id)
            {
                team.AllyId = Model.AllyID.NonAlly;
                allyteams.Clear();
            }
            else
            {
                allyteams.Remove((TeamID)packet.team_id);
            }

            GameEvent.Notify(new EventAllyQuit(packet.team_id, packet.name));

        }
        //KICK ALLY
        private void S2C_ALLY_KICK(GameEvent e)
        {
            if (!(e is S2C_ALLY_KICK))
            {
                return;
            }

            var packet = e as S2C_ALLY_KICK;


            // Same rule as a quit, except that the local team is identified by the role's TeamId
            // instead of the cached team's Id.
            if (packet.team_id == (uint)RoleSystem.Myself().TeamId)
            {
                var team = GetMyTeam();
                team.AllyId = Model.AllyID.NonAlly;
                allyteams.Clear();
            }
            else
            {
                allyteams.Remove((TeamID)packet.team_id);
            }


            GameEvent.Notify(new EventAllyKick(packet.team_id, packet.name));
        }

        private void S2C_ALLY_DISBAND(GameEvent e)
        {
            if (!(e is S2C_ALLY_DISBAND))
            {
                return;
            }

            var packet = e as S2C_ALLY_DISBAND;
            //让本地的军团信息失效
            var team = GetMyTeam();
            team.AllyId = Model.AllyID.NonAlly;
            allyteams.Clear();           

            GameEvent.Notify(new EventAllyDisband(packet.name));
        }
        //军团信息

        private void S2C_ALLY_INFO(GameEvent e)
        {
            if (!(e is S2C_ALLY_INFO))
            {
                return;
            }

            var packet = e as S2C_ALLY_INFO;
            // The list is rebuilt from the packet, skipping entries whose team_id is 0.
            allyteams.Clear();
            for (var i = 0; i < packet.other_teams.Length; ++i)
            {
                if (0 != packet.other_teams[i].team_id)
                {
                    allyteams.Add((TeamID)packet.other_teams[i].team_id);
                }
            }   
            GameEvent.Notify(EventID.AllyInfoUpdate);
        }
    }
}
