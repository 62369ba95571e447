/*
 * Holds dojo rows and their award rows. A dojo gives its level, the LvMin to LvMax role level
 * range, the role count needed, its duration and round time; each award links to a dojo by
 * WDojo.ID with a rank, a medal count and an item string.
 */
namespace Cafe.Model
{
    public partial class WDojo
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }
        public int LevelId { get; set; }
        public uint LvMin { get; set; }
        public uint LvMax { get; set; }
        public uint NeedRoleCnt { get; set; }
        public string OpenTime { get; set; }
        public int Duration { get; set; }
        public int RoundTime { get; set; }
        public string Desc { get; set; }
    }

    public partial class WDojoAward
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public WDojo.ID Dojo { get; set; }
        public int Rank { get; set; }
        public int Medal { get; set; }
        public string Items { get; set; }
    }
}
