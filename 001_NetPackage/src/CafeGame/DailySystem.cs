/*
 * Tracks the player's daily quests and daily award boxes. LoadTable builds both dictionaries from
 * the w_quest_daily and w_quest_daily_award tables. Server packets then write progress into those
 * loaded objects: S2C_DAILYS replaces the score, the box flags and the per-quest counts at once,
 * while S2C_DAILY updates one quest. Both handlers raise DailyListUpdated so views can re-read
 * through GetDailies and GetDailyAwards. Ids missing from the tables are skipped rather than
 * created, so the tables must load before packets arrive.
 */
using Cafe.Model;
using System.Collections.Generic;
using System.Linq;
using Cafe.NetPacket;
using Cafe.Core;
using Cafe.DB;

namespace Cafe
{
    public class DailySystem : GameSystem.Singleton<DailySystem>
    {
        uint idcount = 1;
        readonly Dictionary<DailyID, WQuestDaily> _dailies = new Dictionary<DailyID, WQuestDaily>();
        readonly Dictionary<DailyAwardID, WQuestDailyAward> _dailyAwards = new Dictionary<DailyAwardID, WQuestDailyAward>();

        /// <summary>
        /// Last box bitmask received; each full update compares against it to skip rewriting award
        /// flags when nothing changed.
        /// </summary>
        private byte _openedBox;

        public override void Initialize()
        {
            base.Initialize();
            // Tables load before the listeners are registered, so incoming packets find the
            // objects they update.
            LoadTable();
            Net.Listen(this, ID.S2C_DAILYS, S2C_DAILYS);
            Net.Listen(this, ID.S2C_DAILY, S2C_DAILY);
            Net.Listen(this, ID.S2C_DAILY_AWRAD, S2C_DAILY_AWRAD);
        }

        public override void Uninitialize()
        {
            // Drops every handler this system registered before the base teardown runs.
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public int Score { get; private set; }

        public WQuestDaily GetDaily(DailyID id)
        {
            // Returns null for unknown ids instead of throwing.
            return _dailies.ContainsKey(id) ? _dailies[id] : null;
        }

        public WQuestDaily[] GetDailies()
        {
            return _dailies.Values.ToArray();
        }

        public WQuestDailyAward GetDailyAward(DailyAwardID id)
        {
            return _dailyAwards.ContainsKey(id) ? _dailyAwards[id] : null;
        }

        public WQuestDailyAward[] GetDailyAwards()
        {
            return _dailyAwards.Values.ToArray();
        }

        public void LoadTable()
        {
            // **** DAILY CONFIG ****

            _dailies.Clear();
            // A repeated id in the table overwrites the earlier row, since entries are assigned by
            // key.
            foreach (var v in QueryHelper<w_quest_daily>.QueryAll())
            {
                var daily = new WQuestDaily();

                daily.Id = (DailyID)v.id;
                daily.Name = v.name;
                daily.Desc = v.desc;
                daily.Icon = v.icon;
                daily.LvMin = v.lv_min;
                daily.LvMax = v.lv_max;
                daily.Open = v.open;
                daily.Close = v.close;
                daily.Reset = v.reset;
                daily.Times = v.times;

                // Only a target the factory could build is added; a null result leaves the quest
                // with no target from this row.
                var target = QuestTargetFactory.CreateQuestTarget(v.target);
                if (target != null)
                {
                    daily.Targets.Add(target);
                }

                daily.Guides = Utility.SplitText<uint>(v.guide, ';');
                
                daily.Score = v.score;

                // Reloading resets counts to zero, and they stay there until the next S2C_DAILYS
                // or S2C_DAILY.
                daily.CurTimes = 0;

                _dailies[daily.Id] = daily;
            }

            // **** DAILY AWARD CONFIG ****

            _dailyAwards.Clear();
            foreach (var v in QueryHelper<w_quest_daily_award>.QueryAll())
            {
                var daily_award = new WQuestDailyAward();

                daily_award.Id = (DailyAwardID)v.id;
                daily_award.Name = v.name;
                daily_award.Desc = v.desc;
                daily_award.Score = v.score;
                daily_award.Loots = Utility.SplitText<uint>(v.loot, ';');
                daily_award.Icon = v.icon;

                _dailyAwards[daily_award.Id] = daily_award;
            }
        }

        void S2C_DAILYS(GameEvent e)
        {
            var ret = e as S2C_DAILYS;
            if (ret == null)
                return;

            Score = ret.score;

            // Bit index i maps to award id i + 1, so bits 0 to 7 cover awards 1 to 8 and higher
            // ids are never set here. Because _openedBox starts at 0, a first packet with bbox 0
            // leaves every IsOpened flag untouched.
            if (_openedBox != ret.bbox)
            {
                for (int i = 0; i < 8; ++i)
                {
                    if (_dailyAwards.ContainsKey((DailyAwardID)(i + 1)))
                        _dailyAwards[(DailyAwardID)(i + 1)].IsOpened = Utility.check_bit(ret.bbox, i);
                }
            }
            _openedBox = ret.bbox;

            // Counts are positional: ret.daily[2] = 3 sets CurTimes of daily id 3 to 3.
            for (int i = 0; i < ret.daily.Length; ++i)
            {
                if (_dailies.ContainsKey((DailyID)(i + 1)))
                    _dailies[(DailyID)(i + 1)].CurTimes = ret.daily[i];
            }

            GameEvent.Notify(EventID.DailyListUpdated);
        }

        void S2C_DAILY(GameEvent e)
        {
            var ret = e as S2C_DAILY;
            if (ret == null)
                return;

            // ret.i is the zero-based position, matching the layout of the S2C_DAILYS array, and
            // ret.n is the new count.
            if (_dailies.ContainsKey((DailyID)(ret.i + 1)))
                _dailies[(DailyID)(ret.i + 1)].CurTimes = ret.n;
            GameEvent.Notify(EventID.DailyListUpdated);
        }

        void S2C_DAILY_AWRAD(GameEvent e)
        {
            var ret = e as S2C_DAILY_AWRAD;
            if (ret == null)
                return;
        }
    }
}
