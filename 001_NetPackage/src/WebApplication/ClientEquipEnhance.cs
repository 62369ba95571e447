/*
 * Holds one equipment enhancement row: the current level and tier, the forge success rate and
 * lucky-charm boost, the gold and material cost, and the rules applied on failure.
 */
namespace Cafe.Model
{
    public class EquipEnhance
    {
        public uint EnhanceLv { get; set; }         // 当前强化等级
        public int EnhanceQuality { get; set; }     // 强化阶 
        public int SuccessRate { get; set; }        // 力铸成功几率，下一级强化等级的装备成功率 
        public int LuckyAddRate { get; set; }       // 幸运符增加成功率 
        public int LuckyStoneId { get; set; }       // 幸运符物品原型ID 
        public int MaxLuckyStoneCnt { get; set; }   // 幸运符最多使用数量 
        public int CostGold { get; set; }           // 强化花费元宝 
        public int CostGoodsId1 { get; set; }       // 强化所需材料1ID 
        public int CostGoodsCnt1 { get; set; }      // 强化所需材料1数量 
        public int FailType { get; set; }           // 1降阶减级 2减阶不减级 
        /// <summary>
        /// Five level and odds pairs describe the level drops possible on failure; each FailBackLvN
        /// goes with the FailBackOddsN right after it, e.g. FailBackLv2 with FailBackOdds2.
        /// </summary>
        public int FailBackLv1 { get; set; }         // 装备失败退级1 
        public int FailBackOdds1 { get; set; }       // 装备失败退级1概率 
        public int FailBackLv2 { get; set; }         // 装备失败退级2 
        public int FailBackOdds2 { get; set; }       // 装备失败退级2概率 
        public int FailBackLv3 { get; set; }         // 装备失败退级3 
        public int FailBackOdds3 { get; set; }       // 装备失败退级3概率 
        public int FailBackLv4 { get; set; }         // 装备失败退级4 
        public int FailBackOdds4 { get; set; }       // 装备失败退级4概率 
        public int FailBackLv5 { get; set; }         // 装备失败退级5 
        public int FailBackOdds5 { get; set; }       // 装备失败退级5概率 
    }
}
