/*
 * Keeps the client's copy of arena data in one singleton: reward and join tables read from the
 * database, queue position, current and previous season rankings, champions, the player's own
 * scores, settlement rewards, arena status and opponent. The Send methods put request packets on
 * the network, and the matching handlers registered in Initialize copy each reply into fields
 * before raising a GameEvent for listeners. Initialize must run before replies can arrive, and
 * Uninitialize removes every listener. Ranking replies can come in several pages that are added to
 * the same dictionary until a page has is_last set. Getters return arrays copied from the internal
 * collections.
 */
using System.Collections.Generic;
using System.Linq;
using SN = Cafe.NetPacket;

namespace Cafe
{
    public class ArenaSystem : GameSystem.Singleton<ArenaSystem>
    {
        public ArenaRoleState MyState { get; private set; }
        public UnitID Opponent { get; private set; }

        public uint MyPosition { get; private set; }
        public uint TotalPosition { get; private set; }
        public Model.RoleID[] GetPositionList()
        {
            // ToArray returns a copy, so callers can't change the stored queue by editing the
            // result.
            return _positionList.ToArray();
        }
        readonly List<Model.RoleID> _positionList = new List<Model.RoleID>();

        /// <summary>
        /// Stays nonzero after the last page of a current-season ranking, so the next page received
        /// clears its target list before adding. It starts at 0, so the first pages go into empty
        /// lists. Win-count and streak replies share this one flag.
        /// </summary>
        int _endRankFlag = 0;
        /// <summary>
        /// Get-only and changed in place by the handlers, so a caller holding this reference sees
        /// later updates.
        /// </summary>
        public Model.ArenaRankData LastChampion { get; } = new Model.ArenaRankData();
        public Model.ArenaRankData MyLastRankData { get; } = new Model.ArenaRankData();
        /// <summary>
        /// Rank entries are keyed 0, 1, 2 and so on in the order they are added, because the
        /// handler uses the current Count as the new key.
        /// </summary>
        readonly Dictionary<int, Model.ArenaRankData> _lastRankList = new Dictionary<int, Model.ArenaRankData>();
        readonly Dictionary<int, Model.ArenaRankData> _lastStreakRankList = new Dictionary<int, Model.ArenaRankData>();
        int _endLastRankFlag = 0;

        public Model.ArenaRankData CurChampion { get; } = new Model.ArenaRankData();
        public Model.ArenaRankData MyRankData { get; } = new Model.ArenaRankData();
        /// <summary>
        /// Filled by replies of type 1, while every other type fills the streak dictionary below.
        /// </summary>
        readonly Dictionary<int, Model.ArenaRankData> _curRankList = new Dictionary<int, Model.ArenaRankData>();
        readonly Dictionary<int, Model.ArenaRankData> _curStreakRankList = new Dictionary<int, Model.ArenaRankData>();
        public Model.ArenaRankData[] GetLastRankList()
        {
            return _lastRankList.Values.ToArray();
        }
        public Model.ArenaRankData[] GetCurRankList()
        {
            return _curRankList.Values.ToArray();
        }
        public Model.ArenaRankData[] GetCurStreakRankList()
        {
            return _curStreakRankList.Values.ToArray();
        }
        public Model.ArenaRankData[] GetLastStreakRankList()
        {
            return _lastStreakRankList.Values.ToArray();
        }

        /// <summary>
        /// Reward and join tables keyed by table id and filled by LoadTable.
        /// </summary>
        private Dictionary<uint, Model.WArenaChampionAward> _arenaChampionAwards = new Dictionary<uint, Model.WArenaChampionAward>();
        private Dictionary<uint, Model.WArenaJoin> _arenaJoins = new Dictionary<uint, Model.WArenaJoin>();
        private Dictionary<uint, Model.WArenaRankAward> _arenaRankAwards = new Dictionary<uint, Model.WArenaRankAward>();
        private Dictionary<uint, Model.WArenaWincountAward> _arenaWincountAwards = new Dictionary<uint, Model.WArenaWincountAward>();
        private Dictionary<uint, Model.WArenaWinstreakAward> _arenaWinstreakAwards = new Dictionary<uint, Model.WArenaWinstreakAward>();
        public Model.WArenaChampionAward GetArenaChampionAward()
        {
            // Returns the first champion reward row, or null when the table is empty.
            return _arenaChampionAwards.Values.Count > 0 ? _arenaChampionAwards.Values.ToArray()[0] : null;
        }
        public Model.WArenaJoin GetArenaJoin(uint level)
        {
            // The level range includes LevelMin but not LevelMax: with LevelMin 10 and LevelMax
            // 20, level 19 matches and level 20 does not. If ranges overlap, the first match is
            // used. If none match, the result is null.
            var list = _arenaJoins.Values.Where(x => level >= x.LevelMin && level < x.LevelMax).ToArray();
            return list.Length == 0 ? null : list[0];
        }
        public uint GetArenaJoinCoinAward(uint level)
        {
            var list = GetArenaJoin(level);
            // Returns 0 when no join row covers the level, so callers can't tell that case from a
            // real reward of zero.
            return list == null ? 0 : list.CoinAward;
        }
        public uint GetArenaJoinCoinCost(uint level)
        {
            var list = GetArenaJoin(level);
            return list == null ? 0 : list.CoinJoin;
        }
        public Model.WArenaRankAward GetArenaRankAward(uint rank)
        {
            // The rank is looked up directly as the table id, so ranks with no row give null.
            return _arenaRankAwards.ContainsKey(rank) ? _arenaRankAwards[rank] : null;
        }
        public Model.WArenaWincountAward GetArenaWincountAward(uint count)
        {
            return _arenaWincountAwards.ContainsKey(count) ? _arenaWincountAwards[count] : null;
        }
        public Model.WArenaWinstreakAward GetArenaWinstreakAward(uint streak)
        {
            return _arenaWinstreakAwards.ContainsKey(streak) ? _arenaWinstreakAwards[streak] : null;
        }
        private List<Model.Entity> _wincountAwards = new List<Model.Entity>();
        private List<Model.Entity> _winstreakAwards = new List<Model.Entity>();
        public Model.Entity[] GetWincountAwards()
        {
            return _wincountAwards.ToArray();
        }
        public Model.Entity[] GetWinstreakAwards()
        {
            return _winstreakAwards.ToArray();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Tables are loaded before any listener is registered.
            LoadTable();
            // Each packet id is bound to the handler with the same name, and Uninitialize removes
            // them all with one call.
            Net.Listen(this, SN.ID.arena_queue_cnt_fet_rsp, arena_queue_cnt_fet_rsp);
            Net.Listen(this, SN.ID.arena_cur_list_fet_rsp, arena_cur_list_fet_rsp);
            Net.Listen(this, SN.ID.arena_last_list_fet_rsp, arena_last_list_fet_rsp);
            Net.Listen(this, SN.ID.arena_cur_queue_fet_ntf, arena_cur_queue_fet_ntf);
            Net.Listen(this, SN.ID.arena_host_info_fet_rsp, arena_host_info_fet_rsp);
            Net.Listen(this, SN.ID.arena_last_host_info_fet_rsp, arena_last_host_info_fet_rsp);
            Net.Listen(this, SN.ID.arena_score_fet_rsp, arena_score_fet_rsp);
            Net.Listen(this, SN.ID.arena_last_score_fet_rsp, arena_last_score_fet_rsp);
            Net.Listen(this, SN.ID.arena_closing_ntf, arena_closing_ntf);
            Net.Listen(this, SN.ID.arena_win_closing_ntf, arena_win_closing_ntf);
            Net.Listen(this, SN.ID.arena_enter_ntf, arena_enter_ntf);
            Net.Listen(this, SN.ID.arena_leave_ntf, arena_leave_ntf);
            Net.Listen(this, SN.ID.arena_role_status_ntf, arena_role_status_ntf);
            Net.Listen(this, SN.ID.arena_quit_rsp, arena_quit_rsp);
            Net.Listen(this, SN.ID.arena_opponent_fet_ntf, arena_opponent_fet_ntf);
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
        /// Static, but it writes to the Current instance, so the singleton must already exist. Each
        /// dictionary is cleared before it is filled again, so calling it a second time reloads the
        /// data without keeping old rows. A repeated id overwrites the earlier row.
        /// </summary>
        public static void LoadTable()
        {
            Current._arenaChampionAwards.Clear();
            foreach (var q in DB.QueryHelper<DB.w_arena_champion_award>.QueryAll())
            {
                var m = new Model.WArenaChampionAward();
                m.Id = q.id;
                m.LootId = q.loot_id;
                Current._arenaChampionAwards[m.Id] = m;
            }
            Current._arenaJoins.Clear();
            foreach (var q in DB.QueryHelper<DB.w_arena_join>.QueryAll())
            {
                var m = new Model.WArenaJoin();
                m.Id = q.id;
                m.LevelMin = q.level_min;
                m.LevelMax = q.level_max;
                m.CoinJoin = q.coin_join;
                m.CoinAward = q.coin_award;
                Current._arenaJoins[m.Id] = m;
            }
            Current._arenaRankAwards.Clear();
            foreach (var q in DB.QueryHelper<DB.w_arena_rank_award>.QueryAll())
            {
                var m = new Model.WArenaRankAward();
                m.Id = q.id;
                m.LootIdWincount = q.loot_id_wincount;
                m.LootIdWinstreak = q.loot_id_winstreak;
                Current._arenaRankAwards[m.Id] = m;
            }
            Current._arenaWincountAwards.Clear();
            foreach (var q in DB.QueryHelper<DB.w_arena_wincount_award>.QueryAll())
            {
                var m = new Model.WArenaWincountAward();
                m.Id = q.id;
                m.LootId = q.loot_id;
                Current._arenaWincountAwards[m.Id] = m;
            }
            Current._arenaWinstreakAwards.Clear();
            foreach (var q in DB.QueryHelper<DB.w_arena_winstreak_award>.QueryAll())
            {
                var m = new Model.WArenaWinstreakAward();
                m.Id = q.id;
                m.LootId = q.loot_id;
                Current._arenaWinstreakAwards[m.Id] = m;
            }
        }

        public void SendArenaCurChampReq()
        {
            NetSystem.Current.Send(new SN.arena_host_info_fet_req());
        }

        public void SendArenaCurListReq(uint type)
        {
            // The type is cast to byte, so values above 255 wrap around (257 becomes 1). The reply
            // handler treats 1 as win count and any other value as streak.
            NetSystem.Current.Send(new SN.arena_cur_list_fet_req((byte)type));
        }

        public void SendArenaCuMyGrade()
        {
            NetSystem.Current.Send(new SN.arena_score_fet_req());
        }

        public void SendArenaReadyCheckReq(uint accept)
        {
            // The accept value is cast to byte in the same way.
            NetSystem.Current.Send(new SN.arena_ready_check_req((byte)accept));
        }

        public void SendArenaLastChampReq()
        {
            NetSystem.Current.Send(new SN.arena_last_host_info_fet_req());
        }

        public void SendArenaLastListReq(uint type)
        {
            NetSystem.Current.Send(new SN.arena_last_list_fet_req((byte)type));
        }

        public void SendArenaLastMyGradeReq()
        {
            NetSystem.Current.Send(new SN.arena_last_score_fet_req());
        }

        public void SendArenaQueueReq()
        {
            NetSystem.Current.Send(new SN.arena_queue_req());
        }

        public void SendArenaQueueCancelReq()
        {
            NetSystem.Current.Send(new SN.arena_queue_cancel_req());
        }

        public void SendArenaQueueListReq()
        {
            NetSystem.Current.Send(new SN.arena_cur_queue_fet_req());
        }

        void arena_queue_cnt_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_queue_cnt_fet_rsp;
        }

        /// <summary>
        /// Replaces the queue position data with each notification.
        /// </summary>
        void arena_cur_queue_fet_ntf(GameEvent e)
        {
            var msg = e as SN.arena_cur_queue_fet_ntf;
            if (msg != null)
            {
                // The player's own place and the total queue size, copied as the server sent them.
                MyPosition = msg.my_pos;
                TotalPosition = msg.total_queue_cnt;
                _positionList.Clear();
                foreach (var roleId in msg.queue_role_id)
                    _positionList.Add((Model.RoleID)roleId);
                // Listeners are told before the missing roles below are requested, so some roles
                // may not be loaded yet when they react.
                GameEvent.Notify(EventID.ArenaPositionListFetched);

                foreach (var roleId in _positionList)
                {
                    var role = RoleSystem.GetRole(roleId);
                    // Only roles not found locally are requested from RoleSystem.
                    if (role == null) RoleSystem.FetchRole(roleId);
                }
            }
        }

        /// <summary>
        /// Builds the previous season's ranking from pages. Example: a page with is_last 0 adds
        /// three entries (keys 0 to 2), and a page with is_last 1 adds two more (keys 3 and 4) and
        /// raises the event. The next page received, of either type, clears its target list first.
        /// </summary>
        void arena_last_list_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_last_list_fet_rsp;
            if (msg != null)
            {
                // Type 1 goes to the win-count list. Any other type goes to the streak list.
                var list = msg.type == 1 ? _lastRankList : _lastStreakRankList;
                // Clears only after a finished sequence, so pages of one sequence are added
                // together.
                if (_endLastRankFlag != 0)
                {
                    _endLastRankFlag = 0;
                    list.Clear();
                }
                for (int i = 0; i < msg.single_win_list_info.Length; ++i)
                {
                    // Entries with an empty or null role name are skipped and take no key.
                    if (!string.IsNullOrEmpty(msg.single_win_list_info[i].role_name))
                    {
                        // Only the count and rank fields that match the type are filled, and the
                        // others are set to 0.
                        list[list.Count] = new Model.ArenaRankData()
                        {
                            RoleName = msg.single_win_list_info[i].role_name,
                            GuildName = msg.single_win_list_info[i].guild_name,

                            WinCount = msg.type == 1 ? msg.single_win_list_info[i].win_cnt : 0,
                            WinStreak = msg.type == 2 ? msg.single_win_list_info[i].win_cnt : 0,
                            WinCountRank = msg.type == 1 ? msg.single_win_list_info[i].rank : 0,
                            WinStreakRank = msg.type == 2 ? msg.single_win_list_info[i].rank : 0,
                        };
                    }
                }
                // The flag comes from the page itself, so the event fires only when the server
                // marks the last page.
                _endLastRankFlag = msg.is_last;
                if (_endLastRankFlag != 0)
                    GameEvent.Notify(EventID.ArenaLastRankListFetched);
            }
        }

        /// <summary>
        /// Current-season version of the paging above, using _endRankFlag and the current
        /// dictionaries the same way.
        /// </summary>
        void arena_cur_list_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_cur_list_fet_rsp;
            if (msg != null)
            {
                // As in the previous-season handler, any type other than 1 fills the streak list.
                var list = msg.type == 1 ? _curRankList : _curStreakRankList;
                if (_endRankFlag != 0)
                {
                    _endRankFlag = 0;
                    list.Clear();
                }
                for (int i = 0; i < msg.single_win_list_info.Length; ++i)
                {
                    // Entries with an empty or null role name are skipped and take no key.
                    if (!string.IsNullOrEmpty(msg.single_win_list_info[i].role_name))
                    {
                        list[list.Count] = new Model.ArenaRankData()
                        {
                            RoleName = msg.single_win_list_info[i].role_name,
                            GuildName = msg.single_win_list_info[i].guild_name,

                            WinCount = msg.type == 1 ? msg.single_win_list_info[i].win_cnt : 0,
                            WinStreak = msg.type == 2 ? msg.single_win_list_info[i].win_cnt : 0,
                            WinCountRank = msg.type == 1 ? msg.single_win_list_info[i].rank : 0,
                            WinStreakRank = msg.type == 2 ? msg.single_win_list_info[i].rank : 0,
                        };
                    }
                }
                // The event is raised only after the page marked as last.
                _endRankFlag = msg.is_last;
                if (_endRankFlag != 0)
                    GameEvent.Notify(EventID.ArenaRankListFetched);
            }
        }

        /// <summary>
        /// Copies the current champion into the shared CurChampion object. Rank fields are not set
        /// by this reply.
        /// </summary>
        void arena_host_info_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_host_info_fet_rsp;
            if (msg != null)
            {
                CurChampion.RoleName = msg.role_name;
                CurChampion.GuildName = msg.guild_name;
                CurChampion.WinCount = msg.win_cnt;
                CurChampion.WinStreak = msg.win_streak;
                GameEvent.Notify(EventID.ArenaCurChampion);
            }
        }

        /// <summary>
        /// Same as above, for the previous season's champion.
        /// </summary>
        void arena_last_host_info_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_last_host_info_fet_rsp;
            if (msg != null)
            {
                LastChampion.RoleName = msg.role_name;
                LastChampion.GuildName = msg.guild_name;
                LastChampion.WinCount = msg.win_cnt;
                LastChampion.WinStreak = msg.win_streak;
                GameEvent.Notify(EventID.ArenaLastChampion);
            }
        }

        /// <summary>
        /// Stores the player's current ranks and counts in the shared MyRankData object, then
        /// notifies.
        /// </summary>
        void arena_score_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_score_fet_rsp;
            if (msg != null)
            {
                MyRankData.WinCountRank = msg.win_rank;
                MyRankData.WinStreakRank = msg.win_streak_rank;
                MyRankData.WinCount = msg.win_cnt;
                MyRankData.WinStreak = msg.win_streak_cnt;
                GameEvent.Notify(EventID.ArenaMyRankInfo);
            }
        }

        /// <summary>
        /// Stores the player's previous-season ranks and counts in MyLastRankData.
        /// </summary>
        void arena_last_score_fet_rsp(GameEvent e)
        {
            var msg = e as SN.arena_last_score_fet_rsp;
            if (msg != null)
            {
                MyLastRankData.WinCountRank = msg.win_rank;
                MyLastRankData.WinStreakRank = msg.win_streak_rank;
                MyLastRankData.WinCount = msg.win_cnt;
                MyLastRankData.WinStreak = msg.win_streak_cnt;
                GameEvent.Notify(EventID.ArenaMyRankLastInfo);
            }
        }

        /// <summary>
        /// Passes the match result on as an EventArenaSettled event without storing it.
        /// </summary>
        void arena_closing_ntf(GameEvent e)
        {
            var msg = e as SN.arena_closing_ntf;
            if (msg != null)
            {
                GameEvent.Notify(new GameEvents.EventArenaSettled(msg.if_win, msg.win_cnt, msg.win_steak_cnt));
            }
        }

        /// <summary>
        /// Rebuilds both settlement reward lists and then raises the settled event with the win
        /// flag set to 1.
        /// </summary>
        void arena_win_closing_ntf(GameEvent e)
        {
            var msg = e as SN.arena_win_closing_ntf;
            if (msg != null)
            {
                // Cleared first, so each settlement shows only the rewards from this message.
                _wincountAwards.Clear();
                for (int i = 0; i < msg.win_cnt_award_id.Length; ++i)
                {
                    var id = msg.win_cnt_award_id[i];
                    // An id of 0 is skipped. The quantity is read from the count array at the same
                    // index as the id.
                    if (id != 0)
                    {
                        _wincountAwards.Add(new Model.Entity()
                        {
                            Id = (Model.Entity.ID)id,
                            Quantity = msg.win_cnt_award_cnt[i],
                        });
                    }
                }

                // The streak rewards are rebuilt from their own pair of arrays in the same way.
                _winstreakAwards.Clear();
                for (int i = 0; i < msg.win_streak_award_id.Length; ++i)
                {
                    var id = msg.win_streak_award_id[i];
                    if (id != 0)
                    {
                        _winstreakAwards.Add(new Model.Entity()
                        {
                            Id = (Model.Entity.ID)id,
                            Quantity = msg.win_streak_award_cnt[i],
                        });
                    }
                }

                // The win-count and streak values are taken from this message.
                GameEvent.Notify(new GameEvents.EventArenaSettled(1, msg.win_cnt, msg.win_streak));
            }
        }

        void arena_enter_ntf(GameEvent e)
        {
            var msg = e as SN.arena_enter_ntf;
            if (msg != null)
            {
                // Notifications for units not known to GameUnit are ignored.
                var unit = GameUnit.GetGameUnit((UnitID)msg.unit_id);
                if (unit != null)
                {
                    // Coordinates arrive in hundredths: an x of 1250 becomes 12.5.
                    unit.Entity.OnArenaEnter(msg.x / 100.0f, msg.y / 100.0f);
                }
            }
        }

        void arena_leave_ntf(GameEvent e)
        {
            var msg = e as SN.arena_leave_ntf;
            if (msg != null)
            {
                // As on entry, unknown units are ignored and coordinates are divided by 100.
                var unit = GameUnit.GetGameUnit((UnitID)msg.unit_id);
                if (unit != null)
                {
                    unit.Entity.OnArenaEnter(msg.x / 100.0f, msg.y / 100.0f);
                }
            }
        }

        void arena_quit_rsp(GameEvent e)
        {
            var msg = e as SN.arena_quit_rsp;
            if (msg != null)
            {
                GameEvent.Notify(EventID.ArenaQuit);
            }
        }

        void arena_role_status_ntf(GameEvent e)
        {
            var msg = e as SN.arena_role_status_ntf;
            if (msg != null)
            {
                // The raw status value is cast directly to ArenaRoleState before listeners are
                // told.
                MyState = (ArenaRoleState)msg.role_arena_status;
                GameEvent.Notify(EventID.ArenaRoleState);
            }
        }

        void arena_opponent_fet_ntf(GameEvent e)
        {
            var msg = e as SN.arena_opponent_fet_ntf;
            if (msg != null)
            {
                // Only the unit id is stored, and listeners read it through Opponent after the
                // event.
                Opponent = (UnitID)msg.unit_id;
                GameEvent.Notify(EventID.ArenaOpponent);
            }
        }
    }
}
