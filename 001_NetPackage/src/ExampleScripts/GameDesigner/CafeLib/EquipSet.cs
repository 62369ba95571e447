/*
 * Partial EquipInfoList carrying one equipment record: its slot part, quality, profession and
 * level needed, eight combat stats and a description, plus two gold figures for enhancing and
 * refining.
 */
namespace Cafe.Model
{
    public partial class EquipInfoList
    {

        public EquipInfoList.ID EquipId { get; set; }
        public string EquipName { get; set; }
        public int EquipPart { get; set; }
        public int EquipQuality { get; set; }
        public int Profession { get; set; }
        public int NeedLv { get; set; }
        public int Hp { get; set; }
        public int Magic { get; set; }
        public int Attack { get; set; }
        public int Defend { get; set; }
        public int Hit { get; set; }
        public int Dodge { get; set; }
        public int Crit { get; set; }
        public int AntiCrit { get; set; }
        public string Desc { get; set; }

        public int EnhanceGoldFactor { get; set; }
        public int RefineCoverGold { get; set; }
    }
}
