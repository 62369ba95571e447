/*
 * Partial quest definition that is also an AttrSet. It holds identity and text, level limits,
 * auto-accept and auto-complete switches, the issuing and returning NPC with their dialogs,
 * targets, rewards, previous and follow-up quests, a Giveup switch and trace parameters. Every
 * member is an auto-property with no logic. The arrays and the QuestTargets list are null until
 * assigned, because nothing here initialises them.
 */
using Cafe.Core;
using Cafe.DB;
using System.Collections.Generic;
namespace Cafe.Model
{
    public partial class QuestPrototype : AttrSet
    {
        public QuestPrototype.ID Id
        {
            get;
            set;
        }
        public string Tag
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
        public QuestCategory.ID Category
        {
            get;
            set;
        }
        /// <summary>
        /// RequiredLV and RequiredLVMax are stored separately, and nothing here keeps the minimum
        /// at or below the maximum.
        /// </summary>
        public int RequiredLV
        {
            get;
            set;
        }
        public int RequiredLVMax
        {
            get;
            set;
        }
        public int AutoAccept
        {
            get;
            set;
        }
        public int AutoComplete
        {
            get;
            set;
        }
        public int IssueNpc
        {
            get;
            set;
        }
        public int IssueLevel
        {
            get;
            set;
        }
        /// <summary>
        /// Dialog ids and texts sit in parallel arrays, once for issue and again for return
        /// dialogs, and nothing here keeps their lengths equal.
        /// </summary>
        public int[] IssueDialogId
        {
            get;
            set;
        }
        public string[] IssueDialog
        {
            get;
            set;
        }
        public int ReturnNpc
        {
            get;
            set;
        }
        public int ReturnLevel
        {
            get;
            set;
        }
        public int[] ReturnDialogId
        {
            get;
            set;
        }
        public string[] ReturnDialog
        {
            get;
            set;
        }
        public List<QuestTarget> QuestTargets
        {
            get;
            set;
        }
        public int RewardExp
        {
            get;
            set;
        }
        public int RewardGold
        {
            get;
            set;
        }
        public int RewardDiamond
        {
            get;
            set;
        }
        public QuestPrototype.ID[] PrevQuests
        {
            get;
            set;
        }
        public QuestPrototype.ID[] FollowQuests
        {
            get;
            set;
        }
        public int Giveup
        {
            get;
            set;
        }
        public Award[] RewardItems
        {
            get;
            set;
        }
        public int[] TraceParams
        {
            get;
            set;
        }
    }
}
