/*
 * Holds daily quest rows and daily award rows. A quest row has a level range, open, close and
 * reset times as text, Times alongside a CurTimes counter, targets, guide IDs and a Score; an
 * award row has a Score, loot IDs and an IsOpened flag.
 */
using System;
using System.Collections.Generic;
using DateTime = System.DateTime;

namespace Cafe.Model
{
    public class WQuestDaily
    {
        public DailyID Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Icon { get; set; }
        public int LvMin { get; set; }
        public int LvMax { get; set; }
        public string Open { get; set; }
        public string Close { get; set; }
        public string Reset { get; set; }
        public int Times { get; set; }
        public List<QuestTarget> Targets { get; set; }
        public uint[] Guides { get; set; }
        public int Score { get; set; }
        public int CurTimes { get; set; }

        public WQuestDaily()
        {
            // Guides, unlike Targets, has no default and stays null until assigned.
            Targets = new List<QuestTarget>();
        }        
    }

    public class WQuestDailyAward
    {
        public DailyAwardID Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public int Score { get; set; }
        public uint[] Loots { get; set; }
        public string Icon { get; set; }
        public bool IsOpened { get; set; }
    }
}
