/*
 * Holds one guild aura level: the attribute type and value it carries, its category, and the
 * building level, NeedShengwang amount and money it needs.
 */
namespace Cafe.Model
{
    public partial class WGuildAura
    {
        public ID Id { get; set; }
        public int Level { get; set; }
        public int AttrType { get; set; }
        public int AttrValue { get; set; }
        public int NeedBuildingLevel { get; set; }
        public int NeedShengwang { get; set; }
        public int NeedMoney { get; set; }
        public GuildAuraCategory Category { get; set; }
    }
}
