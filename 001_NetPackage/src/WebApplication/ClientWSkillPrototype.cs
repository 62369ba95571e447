/*
 * Defines skill data: the skill prototype with its category, combat stats, area, consumption,
 * sounds, cooldown channels and buffs; the upgrade row that links a skill to another skill ID with
 * exp, manual, virtue, coin and item requirements; and virtue rows with a start and end value and
 * costs. Categories split into role categories 1 to 12, NPC counterparts 101 to 112 and special
 * categories 114 to 117. The IsIff methods read bits 0 to 3 of IffCate to test four flags: self,
 * friend, neutral and foe.
 */
using System;

namespace Cafe.Model
{
    public partial class WSkillPrototype
    {
        /// <summary>
        /// Each NPC category is its role category plus 100, e.g. Sword 2 pairs with SwordNpc 102;
        /// the value 113 has no member.
        /// </summary>
        public enum SkillCategory
        {
            /// <summary>
            /// 拳脚
            /// </summary>
            Fist = 1,
            /// <summary>
            /// 剑法
            /// </summary>
            Sword = 2,
            /// <summary>
            /// 刀法
            /// </summary>
            Blade = 3,
            /// <summary>
            /// 棍法
            /// </summary>
            Spear = 4,
            /// <summary>
            /// 斧法
            /// </summary>
            Axe = 5,
            /// <summary>
            /// 弓法
            /// </summary>
            Bow = 6,
            /// <summary>
            /// 甩棍
            /// </summary>
            Sling = 7,
            /// <summary>
            /// 轻功
            /// </summary>
            Footwork = 8,
            /// <summary>
            /// 内功
            /// </summary>
            Inner = 9,
            /// <summary>
            /// 招式
            /// </summary>
            Cleave = 10,
            /// <summary>
            /// 绝技
            /// </summary>
            Fatal = 11,
            /// <summary>
            /// 诏示
            /// </summary>
            Zhaoshi = 12,
            /// <summary>
            /// NPC的拳脚
            /// </summary>
            FistNpc = 101,
            /// <summary>
            /// NPC的剑法
            /// </summary>
            SwordNpc = 102,
            /// <summary>
            /// NPC的刀法
            /// </summary>
            BladeNpc = 103,
            /// <summary>
            /// NPC的棍法
            /// </summary>
            SpearNpc = 104,
            /// <summary>
            /// NPC的斧法
            /// </summary>
            AxeNpc = 105,
            /// <summary>
            /// NPC的弓法
            /// </summary>
            BowNpc = 106,
            /// <summary>
            /// NPC的甩棍
            /// </summary>
            SlingNpc = 107,
            /// <summary>
            /// NPC的轻功
            /// </summary>
            FootworkNpc = 108,
            /// <summary>
            /// NPC的内功
            /// </summary>
            InnerNpc = 109,
            /// <summary>
            /// NPC的招式
            /// </summary>
            CleaveNpc = 110,
            /// <summary>
            /// NPC的绝技
            /// </summary>
            FatalNpc = 111,
            /// <summary>
            /// NPC的诏示
            /// </summary>
            ZhaoshiNpc = 112,
            /// <summary>
            /// 玩家专属技能
            /// </summary>
            heroSkill = 114,
            /// <summary>
            /// 怪物特殊技能
            /// </summary>
            monsterSkill = 115,
            /// <summary>
            /// GM技能
            /// </summary>
            gameSkill = 116,
            /// <summary>
            /// 道具技能 
            /// </summary>
            itemSkill = 117,

            // 角色技能的范围为1~12
            RoleSkillStart = SkillCategory.Fist,
            /// <summary>
            /// RoleSkillStart and RoleSkillEnd are aliases of Fist and Zhaoshi, not new values, so
            /// a check such as Category &gt;= RoleSkillStart &amp;&amp; Category &lt;= RoleSkillEnd
            /// holds for 1 to 12 and fails for every NPC or special category.
            /// </summary>
            RoleSkillEnd = SkillCategory.Zhaoshi,
        }

        public ID Id { get; set; }
        public string Name { get; set; }

        public int AtkType { get; set; }
        /// <summary>
        /// A bit mask read by the IsIff methods below; several bits can be set at once, e.g. 10
        /// (binary 1010) sets the friend and foe bits.
        /// </summary>
        public uint IffCate { get; set; }
        public SkillCategory Category { get; set; }

        public uint Level { get; set; }
        public uint Energy { get; set; }

        public uint AttackDelta { get; set; }
        public uint Dodge { get; set; }
        public uint Hit { get; set; }
        public uint Critical { get; set; }
        public uint QiAtk { get; set; }
        public uint QiDef { get; set; }
        public uint Atk { get; set; }
        public uint Def { get; set; }

        public string Effect { get; set; }
        public string EffectFly { get; set; }
        public string EffectHit { get; set; }
        public uint Shape { get; set; }
        public uint Range { get; set; }
        public uint AffectMinRange { get; set; }
        public uint AffectMaxRange { get; set; }

        /// <summary>
        /// Tests bit 0, value 1; e.g. IffCate 9 passes, since 9 = 8 + 1.
        /// </summary>
        public bool IsIffSelf()
        {
            return (IffCate & (1 << 0)) != 0;
        }

        /// <summary>
        /// Tests bit 1, value 2.
        /// </summary>
        public bool IsIffFriend()
        {
            return (IffCate & (1 << 1)) != 0;
        }

        /// <summary>
        /// Tests bit 2, value 4.
        /// </summary>
        public bool IsIffNeutral()
        {
            return (IffCate & (1 << 2)) != 0;
        }

        /// <summary>
        /// Tests bit 3, value 8; bits above 3 are ignored by all four checks.
        /// </summary>
        public bool IsIffFoe()
        {
            return (IffCate & (1 << 3)) != 0;
        }

        public uint Cooldown { get; set; }
        public uint Duration { get; set; }
        public uint ConsumeMpPerAttack { get; set; }
        public uint ConsumeBodyHpPerAttack { get; set; }
        public uint ConsumeMpPerSecond { get; set; }
        public uint ConsumeBodyHpPerSecond { get; set; }
        public uint RegerateMpPerSecond { get; set; }
        public uint RegerateHpPerSecond { get; set; }
        public uint TriggerRate { get; set; }
        public uint TriggerBodyHpRate { get; set; }
        public uint AbsorbBodyHpRate { get; set; }
        public uint AttackBonusRate { get; set; }
        public uint StunTime { get; set; }
        public uint Combo { get; set; }
        /// <summary>
        /// This and the other array properties have no default, so they stay null on an object
        /// built without them.
        /// </summary>
        public uint[] LearnNpcId { get; set; }
        public string SpawnNpcs { get; set; }

        public string Icon { get; set; }
        public uint HitSound1 { get; set; }
        public uint HitSound2 { get; set; }
        public uint HitSound3 { get; set; }
        public uint HitSound4 { get; set; }
        public uint HitSound5 { get; set; }
        public string MissSound { get; set; }
        public string EventSound { get; set; }
        public string SoundHit { get; set; }
        public string SoundMiss { get; set; }

        public string EventSoundEnd { get; set; }
        public uint CostVirtue { get; set; }
        public uint CostCopper { get; set; }
        public string Desc { get; set; }
        public string Brief { get; set; }

        /// <summary>
        /// A list of WCooldown IDs, so one skill can refer to several cooldown rows, each of which
        /// gives its own DurationMs.
        /// </summary>
        public WCooldown.ID[] CdChannel { get; set; }
        public BuffID[] Buffs { get; set; }
    }

    /// <summary>
    /// Links a skill prototype Id to the UpgradeId prototype and gives the Exp, UpManual, virtue,
    /// coin and item requirements; UpNeedItem is kept as raw text.
    /// </summary>
    public class WSkillUpgrade
    {
        public WSkillPrototype.ID Id { get; set; }
        public WSkillPrototype.ID UpgradeId { get; set; }

        public uint Exp { get; set; }
        public uint UpManual { get; set; }
        public uint UpNeedVirtue { get; set; }
        public uint UpNeedCoin { get; set; }

        public string UpNeedItem { get; set; }
        public string Tag { get; set; }
    }

    public partial class WSkillVirtue
    {
        /// <summary>
        /// WSkillVirtue.ID is written out in full here but names the same type as plain ID inside
        /// this class.
        /// </summary>
        public WSkillVirtue.ID Id { get; set; }

        /// <summary>
        /// VirtueStart and VirtueEnd bound a band of virtue values, with VirtueCost and CoinCost
        /// attached to that band.
        /// </summary>
        public uint VirtueStart { get; set; }
        public uint VirtueEnd { get; set; }

        public uint VirtueCost { get; set; }
        public uint CoinCost { get; set; }
        public string Desc { get; set; }
    }
}
