/*
 * Holds one equipment set row: its name, three tiered set buffs and a value for each of twelve
 * armour and weapon slots. Each tier pairs a description with a buff ID: BuffDesc1 and BuffId1 at
 * three pieces, the second pair at five, the third at seven.
 */
namespace Cafe.Model
{
    public partial class WEquipSet
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }

        // 激活3个以上触发举例  buff 描述
        public string BuffDesc1 { get; set; }

        // 激活5个以上触发Buff 描述
        public string BuffDesc2 { get; set; }

        // 激活7个以上触发Buff 描述
        public string BuffDesc3 { get; set; }

        // 3件套装Buff
        public uint BuffId1 { get; set; }

        // 5件套装Buff
        public uint BuffId2 { get; set; }

        // 7件套装Buff
        public uint BuffId3 { get; set; }

        /// <summary>
        /// The weapon slots, Fist through Sling, match the role skill categories of the same names
        /// in WSkillPrototype.
        /// </summary>
        public uint HeadSlot { get; set; }
        public uint BodySlot { get; set; }
        public uint ArmSlot { get; set; }
        public uint LegSlot { get; set; }
        public uint AccessorySlot { get; set; }
        public uint FistSlot { get; set; }
        public uint SwordSlot { get; set; }
        public uint BladeSlot { get; set; }
        public uint SpearSlot { get; set; }
        public uint AxeSlot { get; set; }
        public uint BowSlot { get; set; }
        public uint SlingSlot { get; set; }
    }
}
