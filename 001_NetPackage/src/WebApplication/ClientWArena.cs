/*
 * Holds arena configuration rows: champion, win-count and win-streak awards that each point to one
 * loot ID, a rank award with a separate loot ID for the win count and the win streak, and a join
 * row with a level range and coin amounts for joining and for the award.
 */
namespace Cafe.Model
{
    public class WArenaChampionAward
    {
        public uint Id { get; set; }
        public uint LootId { get; set; }
    }

    public class WArenaJoin
    {
        public uint Id { get; set; }
        public uint LevelMin { get; set; }
        public uint LevelMax { get; set; }
        public uint CoinJoin { get; set; }
        public uint CoinAward { get; set; }
    }

    public class WArenaRankAward
    {
        public uint Id { get; set; }
        public uint LootIdWincount { get; set; }
        public uint LootIdWinstreak { get; set; }
    }

    public class WArenaWincountAward
    {
        public uint Id { get; set; }
        public uint LootId { get; set; }
    }

    public class WArenaWinstreakAward
    {
        public uint Id{ get; set; }
        public uint LootId { get; set; }
    }
}
