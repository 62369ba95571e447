/*
 * Quest targets track progress as Count toward Total, and QuestTargetFactory builds a typed target
 * from a semicolon-separated list of numbers. The first number picks the Category. Most categories
 * read Id and Total from the next two numbers, but Dialog reads only Id and RoleLevel reads only
 * Total. The typed subclasses add no fields: each only fixes the runtime type and offers a copy
 * constructor through the base.
 */
using System;

namespace Cafe.Model
{
    public class QuestTarget
    {
        public enum Category
        {
            None            = 0,
            Dialog          = 1,    // 对话
            KillMonster     = 2,    // 杀怪
            UseItem         = 3,    // 使用物品
            PickNpc         = 4,    // 采集NPC
            CollectItem     = 5,    // 收集物品

            EnterLevel      = 6,    // 进入关卡(关卡通关改为了进入新关卡)
            RoleLevel       = 7,    // 角色达到等级
            EnterArena      = 8,    // 竞技场

            Enhance         = 9,    // 强化
            EnhancePass     = 10,   // 强化成功
            CompoundStone   = 11,   // 宝石合成
            CompoundStonePass = 12, // 宝石合成成功
            SkillLearn      = 13,   // 学习技能
            SkillLvup       = 14,   // 提升技能
            Inlay           = 15,   // 镶嵌
            GuildJoin       = 16,   // 加入帮派
            GuildStone      = 17,   // 上缴帮派物资
            PanelOpen       = 18,   // 界面打开
            KillPerson      = 19,   // 杀人
        }

        /// <summary>
        /// The factory sets Cate to the same category that chose the subclass.
        /// </summary>
        public Category Cate { get; set; }
        public UInt32 Id { get; set; }
        /// <summary>
        /// Count is progress, and the factory never sets it, so new targets start at 0.
        /// </summary>
        public UInt32 Count { get; set; }
        public UInt32 Total { get; set; }
        /// <summary>
        /// The factory never sets Desc, so targets built from a string have a null description.
        /// </summary>
        public string Desc { get; set; }        // 描述

        /// <summary>
        /// Leaves every field at its default: Cate is None, the numbers are 0 and Desc is null.
        /// </summary>
        public QuestTarget()
        {
        }

        /// <summary>
        /// Copies all five fields, including the current Count, so the copy carries progress as
        /// well as the goal.
        /// </summary>
        public QuestTarget(QuestTarget other)
        {
            this.Cate = other.Cate;
            this.Id = other.Id;
            this.Count = other.Count;
            this.Total = other.Total;
            this.Desc = other.Desc;
        }

        /// <summary>
        /// With Total left at 0, as for a Dialog target from the factory, this is true from the
        /// start.
        /// </summary>
        public bool IsDone()
        {
            return Count >= Total;
        }
    }

    public class QuestTargetFactory
    {
        /// <summary>
        /// Example: "2;1001;5" gives a QuestKillMonsterTarget with Id 1001, Total 5 and Count 0,
        /// and "7;30" gives a QuestRoleLevelTarget with Total 30 and Id 0.
        /// </summary>
        public static QuestTarget CreateQuestTarget(string data)
        {
            UInt32[] values = Utility.SplitText<UInt32>(data, ';');
            // An empty result yields null. Otherwise each case reads values[1], and most also read
            // values[2], without checking the length, so the string must hold that many numbers.
            if (values.Length <= 0)
                return null;

            // The cast accepts any number, and a value that matches no case below falls through to
            // null.
            QuestTarget.Category catetory = (QuestTarget.Category)values[0];
            switch (catetory)
            {
                case QuestTarget.Category.Dialog:
                    return new QuestDialogTarget() { Cate = catetory, Id = values[1] };
                case QuestTarget.Category.KillMonster:
                    return new QuestKillMonsterTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.RoleLevel:
                    // RoleLevel has no Id, so the second number is the level to reach, stored as
                    // Total.
                    return new QuestRoleLevelTarget() { Cate = catetory, Total = values[1] };
                case QuestTarget.Category.EnterLevel:
                    return new QuestEnterLevelTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.UseItem:
                    return new QuestUseItemTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.PickNpc:
                    return new QuestPickNpcTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.CollectItem:
                    return new QuestCollectItemTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.Enhance:
                    return new QuestEnhanceTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.CompoundStone:
                    return new QuestCompoundTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.SkillLearn:
                    return new QuestSkillLearnTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.SkillLvup:
                    return new QuestSkilllvupTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.Inlay:
                    return new QuestInlayTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.PanelOpen:
                    return new QuestOpenUITarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.KillPerson:
                    return new QuestKillPersonTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.GuildJoin:
                    return new QuestGuildJoinTarget() { Cate = catetory, Id = values[1], Total = values[2] };
                case QuestTarget.Category.GuildStone:
                    return new QuestGuildStoneTarget() { Cate = catetory, Id = values[1], Total = values[2] };
            }

            // Reached for None, EnterArena, EnhancePass, CompoundStonePass and any number outside
            // the enum, since none of them has a case.
            return null;
        }
    }

    // 对话
    public class QuestDialogTarget : QuestTarget
    {
        public QuestDialogTarget() { }
        public QuestDialogTarget(QuestTarget other) : base(other) { }
    }

    // 杀怪
    public class QuestKillMonsterTarget : QuestTarget
    {
        public QuestKillMonsterTarget() { }
        public QuestKillMonsterTarget(QuestTarget other) : base(other) { }
    }

    // 进入关卡
    public class QuestEnterLevelTarget : QuestTarget
    {
        public QuestEnterLevelTarget() { }
        /// <summary>
        /// Built for EnterLevel, which reads Id and Total like most categories.
        /// </summary>
        public QuestEnterLevelTarget(QuestTarget other)
            : base(other) { }
    }

    // 角色达到等级
    public class QuestRoleLevelTarget : QuestTarget
    {
        public QuestRoleLevelTarget() { }
        public QuestRoleLevelTarget(QuestTarget other) : base(other) { }
    }

    // 使用物品
    public class QuestUseItemTarget : QuestTarget
    {
        public QuestUseItemTarget() { }
        public QuestUseItemTarget(QuestTarget other) : base(other) { }
    }

    // 采集NPC
    public class QuestPickNpcTarget : QuestTarget
    {
        public QuestPickNpcTarget() { }
        public QuestPickNpcTarget(QuestTarget other) : base(other) { }
    }

    // 收集物品
    public class QuestCollectItemTarget : QuestTarget
    {
        public QuestCollectItemTarget() { }
        public QuestCollectItemTarget(QuestTarget other) : base(other) { }
    }
    //强化
    public class QuestEnhanceTarget : QuestTarget
    {
        public QuestEnhanceTarget(QuestTarget other) : base(other) { }
        public QuestEnhanceTarget() { }
    }

    /// <summary>
    /// Target type built for CompoundStone. The factory has no case for CompoundStonePass.
    /// </summary>
    public class QuestCompoundTarget  : QuestTarget
    {
        public QuestCompoundTarget() { }

        public QuestCompoundTarget(QuestTarget other)
            : base(other)
        {
        }
        
    }

    /// <summary>
    /// Built for SkillLearn, while QuestSkilllvupTarget below is built for SkillLvup, so the two
    /// stay distinct types.
    /// </summary>
    public class QuestSkillLearnTarget : QuestTarget
    {
        public QuestSkillLearnTarget() { }

        public QuestSkillLearnTarget(QuestTarget other) : base(other) { }
    }

    public class QuestSkilllvupTarget : QuestTarget
    {
        public QuestSkilllvupTarget(QuestTarget other) : base(other) { }
        public QuestSkilllvupTarget() { }
    }

    public class QuestInlayTarget : QuestTarget
    {
        public QuestInlayTarget(QuestTarget other)
            : base(other)
        {
        }

        public QuestInlayTarget()
        {
        }
        
    }

    /// <summary>
    /// Target type built for PanelOpen, with its Id read from the second number.
    /// </summary>
    public class QuestOpenUITarget : QuestTarget
    {
        public QuestOpenUITarget() { }
        public QuestOpenUITarget(QuestTarget other) : base(other) { }
    }

    /// <summary>
    /// Built for KillPerson. Like the others, its copy constructor keeps the source's Count.
    /// </summary>
    public class QuestKillPersonTarget : QuestTarget
    {
        public QuestKillPersonTarget() { }
        public QuestKillPersonTarget(QuestTarget other) : base(other) { }
    }

    public class QuestGuildJoinTarget : QuestTarget
    {
        public QuestGuildJoinTarget() { }
        public QuestGuildJoinTarget(QuestTarget other) : base(other) { }
    }

    /// <summary>
    /// Built for GuildStone, the last category with a factory case.
    /// </summary>
    public class QuestGuildStoneTarget : QuestTarget
    {
        public QuestGuildStoneTarget() { }
        public QuestGuildStoneTarget(QuestTarget other) : base(other) { }
    }
}
