/*
 * Client side of the dojo match mode. LoadTable fills the dojo and dojo award dictionaries from
 * w_dojo and w_dojo_award. Server notifications then drive two states: whether the dojo is open,
 * and the player's progress from matching through confirmation to fighting, then back to None when
 * a match ends or fails. Kill info rebuilds a ranked table of participants, the closing notice
 * fills in their final statistics, and reward notices gather awards across several packets. Each
 * handler ignores packets of the wrong type and raises a GameEvent so views can re-read state
 * through the getters.
 */
using Cafe.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.NetPacket;
using Cafe.GameEvents;

namespace Cafe
{
    public class DojoSystem : GameSystem.Singleton<DojoSystem>
    {

        /// <summary>
        /// Participants of the current match, keyed by role id; every kill-info packet rebuilds it.
        /// </summary>
        private readonly Dictionary<UInt32, DojoPlayer> _players = new Dictionary<uint, DojoPlayer>();

        private DoJoState _dojoState = DoJoState.Close;

        public enum DoJoState
        {
            Close = 0,
            Open,
        }

        private DoJoPlayerState _dojoPlayerState = DoJoPlayerState.None;

        public enum DoJoPlayerState
        {
            None = 0,
            Match,
            Comfirm,
            Fight,
        }

        private readonly Dictionary<WDojo.ID, WDojo> _dojoProtos = new Dictionary<WDojo.ID, WDojo>();

        private readonly Dictionary<WDojoAward.ID, WDojoAward> _dojoAwards = new Dictionary<WDojoAward.ID, WDojoAward>();

        /// <summary>
        /// Awards of the latest batch; _isLastAward records whether the previous packet closed its
        /// batch.
        /// </summary>
        private List<Award> _awards = new List<Award>();

        private bool _isLastAward = false;

        public override void Initialize()
        {
            base.Initialize();
            // LoadTable reaches the tables through Current, so it relies on the singleton instance
            // already existing.
            LoadTable();
            Net.Listen(this, ID.dojo_matching_rsp, dojo_matching_rsp);
            Net.Listen(this, ID.dojo_matching_result_ntf, dojo_matching_result_ntf);
            Net.Listen(this, ID.dojo_affirm_rsp, dojo_affirm_rsp);
            Net.Listen(this, ID.dojo_affirm_ntf, dojo_affirm_ntf);
            Net.Listen(this, ID.dojo_affirm_fail_ntf, dojo_affirm_fail_ntf);
            Net.Listen(this, ID.dojo_kill_info_ntf, dojo_kill_info_ntf);
            Net.Listen(this, ID.dojo_closing_ntf, dojo_closing_ntf);
            Net.Listen(this, ID.dojo_open_ntf, dojo_open_ntf);
            Net.Listen(this, ID.dojo_close_ntf, dojo_close_ntf);
            Net.Listen(this, ID.dojo_play_begin_ntf, dojo_play_begin_ntf);
            Net.Listen(this, ID.reward_info_ntf, reward_info_ntf);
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

        public static void LoadTable()
        {
             Current._dojoProtos.Clear();
            foreach (var prototype in QueryHelper<w_dojo>.QueryAll())
            {
                var value = new WDojo();
                value.Id = (WDojo.ID)prototype.id;
                value.Tag = prototype.tag;
                value.Name = prototype.name;
                value.LevelId = prototype.level_id;
                value.LvMin = prototype.lv_min;
                value.LvMax = prototype.lv_max;
                value.NeedRoleCnt = prototype.need_role_cnt;
                value.OpenTime = prototype.open_time;
                value.Duration = prototype.duration;
                value.RoundTime = prototype.round_time;
                value.Desc = prototype.desc;

                // Keyed assignment: a repeated id in the table replaces the earlier row.
                Current._dojoProtos[value.Id] = value;
            }

            Current._dojoAwards.Clear();
            foreach (var prototype in QueryHelper<w_dojo_award>.QueryAll())
            {
                var value = new WDojoAward();
                value.Id = (WDojoAward.ID)prototype.id;
                value.Tag = prototype.tag;
                value.Dojo = (WDojo.ID)prototype.dojo;
                value.Rank = prototype.rank;
                value.Medal = prototype.medal;
                value.Items = prototype.items;

                Current._dojoAwards[value.Id] = value;
            }

        }

        public WDojo GetWDojo(WDojo.ID id)
        {
            return Current._dojoProtos.ContainsKey(id) ? Current._dojoProtos[id] : null;
        }

        public WDojo.ID GetDojoId(int level)
        {
            // Returns the first dojo, in dictionary enumeration order, whose level range includes
            // level inclusively; with LvMin 10 and LvMax 20, levels 10 and 20 both match. If none
            // matches, Find returns a default KeyValuePair, so the result is the default value of
            // WDojo.ID.
            return Current._dojoProtos.ToList().Find(v => v.Value.LvMin <= level && v.Value.LvMax >= level).Key;
        }

        public WDojo[] GetWDojos()
        {
            return Current._dojoProtos.Values.ToArray();
        }

        public WDojoAward GetWDojoAward(WDojo.ID dojoId, uint rank)
        {
            // Returns the first award row for that dojo and rank, or null; later rows with the
            // same pair are never returned.
            var ret = Current._dojoAwards.Values.Where(x => x.Dojo == dojoId && x.Rank == rank).ToArray();
            return ret.Any() ? ret[0] : null;
        }

        private void dojo_matching_rsp(GameEvent e)
        {
            var ret = e as dojo_matching_rsp;
            if (ret == null) return;

            _dojoPlayerState = DoJoPlayerState.Match;
            //进行匹配
            GameEvent.Notify(EventID.DojoMatch);
        }

        private void dojo_matching_result_ntf(GameEvent e)
        {
            var ret = e as dojo_matching_result_ntf;
            if (ret == null) return;

            // The event fires before the state is written, so DojoMatchResult handlers still read
            // the earlier player state. A failed result raises no event and resets the state to
            // None.
            if (ret.sucsess > 0)
            {
                //通知匹配成功
                GameEvent.Notify(EventID.DojoMatchResult);
            }

            _dojoPlayerState = ret.sucsess > 0 ? DoJoPlayerState.Match : DoJoPlayerState.None;
        }

        private void dojo_affirm_rsp(GameEvent e)
        {
            var ret = e as dojo_affirm_rsp;
            if (ret == null) return;

            // A positive confirm moves the state to Comfirm and anything else back to None; the
            // event is sent in both cases and carries the raw confirm value.
            _dojoPlayerState = ret.confirm > 0 ? DoJoPlayerState.Comfirm : DoJoPlayerState.None;

            GameEvent.Notify(new DojoAfirmEvent(ret.confirm));
        }

        private void dojo_affirm_ntf(GameEvent e)
        {
            var ret = e as dojo_affirm_ntf;
            if (ret == null) return;

            //通知玩家
            if (ret.target_id == (uint)RoleSystem.MyId)
            {
                _dojoPlayerState = DoJoPlayerState.Comfirm;
                GameEvent.Notify(EventID.DojoConfirmNtf);

            }
        }

        private void dojo_affirm_fail_ntf(GameEvent e)
        {
            var ret = e as dojo_affirm_fail_ntf;
            if (ret == null) return;

            _dojoPlayerState = DoJoPlayerState.None;
            GameEvent.Notify(EventID.DojoFailNtf);
        }

        private void dojo_kill_info_ntf(GameEvent e)
        {
            var ret = e as dojo_kill_info_ntf;
            if (ret == null) return;
            // The table is replaced, not merged, so players absent from this packet disappear.
            _players.Clear();
            for (int i = 0; i < ret.Infos.Length; ++i)
            {
                var killInfo = ret.Infos[i];
                if (killInfo.atk_id != 0)
                {
                    // Rank is the 1-based position in the packet, counting skipped empty slots: if
                    // Infos[0] has atk_id 0 and Infos[1] has id 42, player 42 gets rank 2.
                    this.PatchDojoPlayer(killInfo.atk_id, new DojoPlayer()
                    {
                        Id = killInfo.atk_id,
                        Kill = killInfo.kill_cnt,
                        Rank = (uint)(i + 1)
                    });
                    var roleinfo = RoleSystem.GetRole((RoleID)killInfo.atk_id);
                    // Role data not yet cached is requested through RoleSystem.FetchRole; the
                    // table entry is stored either way.
                    if (roleinfo == null)
                        RoleSystem.FetchRole((RoleID)killInfo.atk_id);
                }
            }
            GameEvent.Notify(EventID.DojoKillInfo);

        }

        private void dojo_closing_ntf(GameEvent e)
        {
            var ret = e as dojo_closing_ntf;
            if (ret == null) return;
            for (int i = 0; i < ret.Infos.Length; ++i)
            {
                var doNtf = ret.Infos[i];
                if (doNtf.target_id != 0)
                {
                    // Only players already present from kill info are updated; ids unknown here
                    // are skipped, and rank again comes from array position.
                    var dojo = GetDojoPlayer(doNtf.target_id);
                    if (dojo != null)
                    {
                        dojo.Kill = doNtf.kill_cnt;
                        dojo.KillStreak = doNtf.continuous_kill_max;
                        dojo.Dead = doNtf.be_kill_cnt;
                        dojo.Damage = doNtf.damage_all;
                        dojo.DamageTaken = doNtf.be_hurt_all;
                        dojo.Rank = (uint)(i + 1);
                    }
                }
            }
            // A finished match returns the player to None, whatever state came before it.
            _dojoPlayerState = DoJoPlayerState.None;
            GameEvent.Notify(EventID.DojoOverNtf);
        }

        private void dojo_open_ntf(GameEvent e)
        {
            var ret = e as dojo_open_ntf;
            if (ret == null) return;

            _dojoState = DoJoState.Open;
            GameEvent.Notify(EventID.DojoOpenNtf);
        }

        private void dojo_close_ntf(GameEvent e)
        {
            var ret = e as dojo_close_ntf;
            if (ret == null) return;

            _dojoState = DoJoState.Close;
            GameEvent.Notify(EventID.DojoCloseNtf);
        }

        private void dojo_play_begin_ntf(GameEvent e)
        {
            var ret = e as dojo_play_begin_ntf;
            if (ret == null) return;

            _dojoPlayerState = DoJoPlayerState.Fight;
            GameEvent.Notify(EventID.DojoFightNtf);
        }

        private void reward_info_ntf(GameEvent e)
        {


            var ret = e as reward_info_ntf;
            if (ret == null) return;
            // A batch spans packets until one has is_last set, and the packet after that clears
            // the list first. With is_last values 0, 0, 1 the three packets' awards accumulate,
            // and a fourth packet starts a new list.
            if (_isLastAward)
            {
                _awards.Clear();
            }

            _isLastAward = ret.is_last > 0;

            for (int i = 0; i < ret.id.Length; ++i)
            {

                // Slots with id 0 are skipped; ret.cnt is read at the same index as ret.id.
                if (ret.id[i] != 0)
                {
                    _awards.Add(new Award()
                    {
                        Id = (Award.ID)ret.id[i],
                        Quantity = ret.cnt[i]
                    });
                }
            }


            GameEvent.Notify(EventID.DojoAward);
        }

        public DojoPlayer GetDojoPlayer(uint id)
        {
            return _players.ContainsKey(id) ? _players[id] : null;
        }

        public DojoPlayer[] GetDojoPlayers()
        {
            var ret = _players.Values.ToList();
            // Sorts by ascending rank, so rank 1 comes first.
            ret.Sort((x, y) => x.Rank < y.Rank ? -1 : (x.Rank > y.Rank ? 1 : 0));
            return ret.ToArray();
        }

        private void PatchDojoPlayer(uint id, DojoPlayer value)
        {
            // Replaces any entry already stored under that id.
            _players[id] = value;
        }

        private void ClearDojoPlayers()
        {
            this._players.Clear();
        }

        public DoJoState GetDoJoState()
        {
            return _dojoState;
        }

        public DoJoPlayerState GetDoJoPlayerState()
        {
            return _dojoPlayerState;
        }

        public Award[] GetAwards()
        {
            // Returns a copy array; the live list can still be cleared by the next reward batch.
            return _awards.ToArray();
        }

    }
}
