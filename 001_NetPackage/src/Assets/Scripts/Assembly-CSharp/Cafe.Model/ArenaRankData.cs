/*
 * Holds one arena ranking row: role and guild names, win count and streak, and a rank for each,
 * with no logic of its own.
 */
using System;

namespace Cafe.Model
{
    public class ArenaRankData
    {
        public String RoleName { get; set; }

        public String GuildName { get; set; }

        public int WinCount { get; set; }

        public int WinStreak { get; set; }

        public int WinCountRank { get; set; }

        public int WinStreakRank { get; set; }
    }
}
