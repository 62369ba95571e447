/*
 * Keeps the client's achievement data in two maps keyed by achievement id: LoadTable fills the
 * definitions from the s_counter table, and the server packet handlers registered in Initialize
 * fill the player's progress. S2C_ACHIEVEMENT replaces all progress at once, while
 * S2C_ACHIEVEMENT1 creates or updates a single entry. Both progress handlers raise
 * AchievementChange after handling, even when the event is not the expected packet type. The
 * lookup methods read these maps.
 */
#region
using System.Collections.Generic;
using System.Linq;
using Cafe.NetPacket;
using Cafe.Model;
using Cafe.DB;
#endregion

namespace Cafe
{
    public class AchievementSystem : GameSystem.Singleton<AchievementSystem>
    {
        /// <summary>
        /// Static definitions from the table, rebuilt by each LoadTable call.
        /// </summary>
        private Dictionary<AchievementID, Achievement> _achievements = new Dictionary<AchievementID, Achievement>();
        /// <summary>
        /// Per-player progress from the server; an id may be absent here even when it has a
        /// definition.
        /// </summary>
        private Dictionary<AchievementID, AchievementInst> _achievementInsts = new Dictionary<AchievementID, AchievementInst>();
        private List<Award> _awards = new List<Award>();

        public AchievementSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // The table is loaded before the listeners are added, so definitions exist before any
            // packet handler runs.
            LoadTable();

            Net.Listen(this, Cafe.NetPacket.ID.S2C_ACHIEVEMENT, S2C_ACHIEVEMENT);
            Net.Listen(this, Cafe.NetPacket.ID.S2C_ACHIEVEMENT1, S2C_ACHIEVEMENT1);
            Net.Listen(this, Cafe.NetPacket.ID.S2C_ACHIEVEMENT_AWARD, S2C_ACHIEVEMENT_AWARD);
        }

        public override void Uninitialize()
        {
            // Removes every handler this instance registered before base teardown runs.
            Net.Unlisten(this);

            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        #region

        public Achievement[] GetAchievements()
        {
            return _achievements.Values.ToArray();
        }


        public Achievement GetAchievement(AchievementID id)
        {
            // Reads the map of AchievementSystem.Current rather than this instance, and returns
            // null when there is no current instance or the id is not in the table.
            if (AchievementSystem.Current != null &&
                        AchievementSystem.Current._achievements.ContainsKey(id))
            {
                return AchievementSystem.Current._achievements[id];
            }

            return null;
        }

        public int GetAchievementValue(AchievementID id)
        {
            // An id with no progress entry reads as 0; otherwise Count is cast to int.
            return (_achievementInsts.ContainsKey(id)) ? (int)_achievementInsts[id].Count : 0;
        }
        #endregion

        #region
        public bool HasAchievement(AchievementID id)
        {
            // Needs both a progress entry and its Gained flag; having a count alone is not enough.
            return (_achievementInsts.ContainsKey(id) && _achievementInsts[id].Gained);
        }
        #endregion

        #region 
        public void LoadTable()
        {
            // Clearing first lets LoadTable run again without Add throwing on ids it already
            // holds; a repeated id within one table still throws.
            _achievements.Clear();

            foreach (var info in QueryHelper<s_counter>.QueryAll())
            {
                Achievement s = new Achievement();
                s.Id = (AchievementID)(uint)(info.id);
                s.Name = info.name;
                s.Counter = info.counter;
                s.Value = info.value;
                s.Money = info.money;
                s.Honor = info.honor;
                s.Icon = info.icon;
                s.Force1 = info.force1;
                s.Force2 = info.force2;
                s.Hero1 = info.hero1;
                s.Hero2 = info.hero2;
                s.Hero3 = info.hero3;
                s.Hero4 = info.hero4;
                s.Hero5 = info.hero5;
                s.Mode1 = info.mode1;
                s.Mode2 = info.mode2;
                s.Desc = info.desc;

                _achievements.Add(s.Id, s);
            }
        }

        #endregion

        #region

        private void S2C_ACHIEVEMENT(GameEvent e)
        {
            var evt = e as S2C_ACHIEVEMENT;
            if (evt != null)
            {
                // The packet is a full snapshot, so ids missing from it lose their progress. The
                // achid, count and award arrays are read in parallel by index.
                _achievementInsts.Clear();

                for (int i = 0; i < evt.achid.Length; i++)
                {
                    // Gained tests only the low bit of award: 3 gives gained, and 2 gives not
                    // gained.
                    _achievementInsts[(AchievementID)(uint)evt.achid[i]] = new AchievementInst()
                    {
                        Id = (AchievementInstID)evt.achid[i],
                        ProtoId = (AchievementID)evt.achid[i],
                        Count = evt.count[i],
                        Gained = (evt.award[i] & 1) == 1
                    };
                }
            }

            GameEvent.Notify(EventID.AchievementChange);
        }


        private void S2C_ACHIEVEMENT1(GameEvent e)
        {
            var evt = e as S2C_ACHIEVEMENT1;
            if (evt != null)
            {
                AchievementInst inst;
                // Reuses the existing object when there is one, so references to it see the
                // update.
                if (!_achievementInsts.TryGetValue((AchievementID)(uint)evt.achid, out inst))
                {
                    inst = new AchievementInst();
                    _achievementInsts[(AchievementID)(uint)evt.achid] = inst;
                }

                inst.Id = (AchievementInstID)evt.achid;
                inst.ProtoId = (AchievementID)evt.achid;
                inst.Count = evt.count;
                // Here any positive award counts as gained, so 2 gives gained, unlike in the full
                // snapshot.
                inst.Gained = (evt.award > 0);
            }

            GameEvent.Notify(EventID.AchievementChange);
        }


        private void S2C_ACHIEVEMENT_AWARD(GameEvent e)
        {
            var evt = e as S2C_ACHIEVEMENT_AWARD;
            if (evt != null)
            {
            }
        }
        #endregion
    }
}
