/// 装备强化加成属性
namespace Cafe.Model
{
    public class EquipEnhanceAttr
    {
        public uint Id { get; set; }                    // ID 
        /// <summary>
        /// Each row pairs an enhancement level with an equipment slot, so the same level can carry
        /// different damage, armour and awaken bonuses on each slot.
        /// </summary>
        public int EnhanceLv { get; set; }              // 强化等级 
        public int EquipPart { get; set; }              // 所属部位 
        public int DamageRate { get; set; }             // 伤害值加成 
        public int ArmorRate { get; set; }              // 防御加成 
        public int AwakenAttrType { get; set; }         // 天赋属性 
        public int AwakenAttrValue { get; set; }        // 属性百分比
    }
}
