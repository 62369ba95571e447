/*
 * Keeps the client's quest data: a static table of quest prototypes read from the database, plus
 * the player's live quests keyed by unique id, which server packets fill and update. Initialize
 * loads the tables before it registers the packet handlers, so the handlers can find prototypes
 * when they match incoming quests. The query methods join each live quest with its prototype and
 * filter by category, NPC, target or state. A quest list can arrive over several packets, and
 * IsLastListGet tracks where one list ends and the next begins. Quest dialogs and modules are
 * stored on the instance reached through Current, while prototypes and quests are static.
 */
using System;
using System.Collections.Generic;
using Cafe.GameEvents;
using Cafe.Model;

namespace Cafe
{
    /// <summary>
    /// Static members can be called without an instance, but LoadTable still writes dialogs and
    /// modules through Current, so a Current instance must exist before LoadTable runs.
    /// </summary>
    public class QuestSystem : GameSystem.Singleton<QuestSystem>
    {
        public QuestSystem()
        {
        }

        /// <summary>
        /// IsLastListGet starts true so the first S2C_QUEST_LIST packet clears the quest
        /// dictionary. _quests is emptied so quests left from an earlier run do not remain.
        /// QuestCategory.LoadTable runs before LoadTable.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IsLastListGet = true;

            QuestCategory.LoadTable();
            _quests.Clear();
            LoadTable();
            Net.Listen(this, NetPacket.ID.S2C_QUEST_LIST, new GameEvent.EventDelegate(S2C_QUEST_LIST));
            Net.Listen(this, NetPacket.ID.S2C_QUEST_NTF, new GameEvent.EventDelegate(S2C_QUEST_NTF));
            Net.Listen(this, NetPacket.ID.S2C_QUEST_ACCEPT, new GameEvent.EventDelegate(S2C_QUEST_ACCEPT));
            Net.Listen(this, NetPacket.ID.S2C_QUEST_SETTLE, new GameEvent.EventDelegate(S2C_QUEST_SETTLE));
            Net.Listen(this, NetPacket.ID.give_up_quest_rsp, new GameEvent.EventDelegate(give_up_quest_rsp));
        }

        /// <summary>
        /// Unlisten(this) removes the handlers registered under this instance before base teardown
        /// runs; the static quest and prototype dictionaries are not cleared here.
        /// </summary>
        public override void Uninitialize()
        {
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown id; every filter below checks for that
        /// null.
        /// </summary>
        public static QuestPrototype GetQuestPrototype(QuestPrototype.ID id)
        {
            return _questPrototypes.ContainsKey(id) ? _questPrototypes[id] : null;
        }

        /// <summary>
        /// Looks up a live quest by its unique id, not by its prototype id; returns null when
        /// absent.
        /// </summary>
        public static Quest GetQuest(Quest.ID id)
        {
            return _quests.ContainsKey(id) ? _quests[id] : null;
        }



        /// <summary>
        /// A quest whose prototype is missing is dropped, so it never appears in any category.
        /// Result order follows dictionary enumeration.
        /// </summary>
        public static Quest[] GetQuests(QuestCategory.ID category)
        {
            // filter out quests that matches the given category
            List<Quest> quests = new List<Quest>();
            foreach (var itr in _quests) {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                if (qp == null) {
                    continue;
                }
                if (qp.Category != category) {
                    continue;
                }
                quests.Add(itr.Value);
            }
            return quests.ToArray();
        }

        /// <summary>
        /// Keeps quests whose prototype category is from 21 through 27 inclusive and whose state is
        /// accepted or fulfilled; for example, a category 22 quest still in QS_ACTIVE is left out.
        /// </summary>
        public Quest[] GetSkillQuest() {
            // 筛选系统指引的任务 21 - 27
            List<Quest> quests = new List<Quest>(); 
            foreach (var itr in _quests) {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                
                if (qp != null) {
                    if ((int)qp.Category >= 21 && (int)qp.Category <= 27) {
                        if (q.State == Quest.StateValue.QS_ACCEPT || q.State == Quest.StateValue.QS_FULFILL)
                        {
                            quests.Add(q);
                        }                        
                    }
                }
            }
            return quests.ToArray();
        }

        /// <summary>
        /// Picks every live quest with a known prototype that is accepted or fulfilled, whatever
        /// its category.
        /// </summary>
        public Quest[] GetAcceptedTraceableQuests()
        {
            List<Quest> quests = new List<Quest>();
            foreach (var itr in _quests)
            {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                if (qp != null)
                {
                    if ((q.State == Quest.StateValue.QS_ACCEPT) || (q.State == Quest.StateValue.QS_FULFILL)) {
                        quests.Add(q);
                    }
                }
            }
            return quests.ToArray();
        }

        /// <summary>
        /// Only sends the settle request with the id cast to uint; the local quest is left
        /// unchanged here, and rewards are reported later by S2C_QUEST_SETTLE.
        /// </summary>
        public static void SubmitQuest(Quest.ID questId)
        {
            var q = GetQuest(questId);
            NetSystem.Current.Send(new NetPacket.C2S_QUEST_SETTLE((uint)questId));
        }

        /// <summary>
        /// Inserts or replaces by quest.Id, so a quest with an existing id overwrites the stored
        /// one.
        /// </summary>
        public static void PatchQuest(Quest quest)
        {
            _quests[quest.Id] = quest;
        }
        
        /// <summary>
        /// Removing an id that is not stored does nothing.
        /// </summary>
        public static void RemoveQuest(Quest.ID questId)
        {
            _quests.Remove(questId);
        }

        /// <summary>
        /// Matches a quest when the NPC either issues it or is the one it is returned to.
        /// </summary>
        public static Quest[] GetQuestsByNpcId(int npcId)
        {
            // filter out quests that are associated to the npc: issue, return
            List<Quest> quests = new List<Quest>();
            foreach (var itr in _quests) {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                if (qp == null) {
                    continue;
                }
                if (qp.IssueNpc != npcId && qp.ReturnNpc != npcId) {
                    continue;
                }
                quests.Add(itr.Value);
            }
            return quests.ToArray();
        }

        /// <summary>
        /// Matches any target whose Id equals npcId, whatever the target category.
        /// </summary>
        public static Quest[] GetQuestsByTargetNpcId(int npcId)
        {
            List<Quest> quests = new List<Quest>();
            foreach (var itr in _quests)
            {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                if (CheckIsTarget(qp, npcId))
                {
                    quests.Add(itr.Value);
                }
            }
            return quests.ToArray();
        }

        /// <summary>
        /// The int type is cast to QuestTarget.Category; passing the value of None makes this
        /// behave like the one-argument overload.
        /// </summary>
        public static Quest[] GetQuestsByTargetNpcId(int npcId, int type)
        {
            List<Quest> quests = new List<Quest>();
            foreach (var itr in _quests) {
                var q = itr.Value;
                var qp = GetQuestPrototype(q.ProtoId);
                if (CheckIsTarget(qp, npcId, (QuestTarget.Category)type))
                {
                    quests.Add(itr.Value);
                }
            }
            return quests.ToArray();
        }

        /// <summary>
        /// None works as a wildcard for the category; a null prototype or one with no targets gives
        /// false.
        /// </summary>
        private static bool CheckIsTarget(QuestPrototype proto, int npcId, QuestTarget.Category type = QuestTarget.Category.None)
        {
            if (proto == null)
                return false;
            foreach (var qt in proto.QuestTargets)
            {
                if (qt.Id == npcId && (type == QuestTarget.Category.None || qt.Cate == type))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The backward walk writes each state's slot last from the earliest quest in the array, so
        /// for each state the first quest wins. Priority is fulfilled, then accepted, then active;
        /// other states are ignored and null is returned if none match. Example: [A accepted, B
        /// fulfilled, C accepted] stores accepted=A and fulfilled=B, so B is returned.
        /// </summary>
        public Quest GetFirstPriorityQuest(int npcProtoId)
        {
            var nq = new Dictionary<Quest.StateValue, Quest>();
            var quests = GetQuestsByNpcId(npcProtoId);
            for (int i = (quests.Length - 1); i >= 0; --i) {
                nq[quests[i].State] = quests[i];
            }
            if (nq.ContainsKey(Quest.StateValue.QS_FULFILL)) {
                return nq[Quest.StateValue.QS_FULFILL];
            } else if (nq.ContainsKey(Quest.StateValue.QS_ACCEPT)) {
                return nq[Quest.StateValue.QS_ACCEPT];
            } else if (nq.ContainsKey(Quest.StateValue.QS_ACTIVE)) {
                return nq[Quest.StateValue.QS_ACTIVE];
            }
            return null;
        }

        /// <summary>
        /// Promotes an accepted quest to fulfilled once every target's IsDone is true; a quest with
        /// zero targets keeps isDone true and is promoted at once. Quests without a prototype are
        /// never reached because GetQuests drops them.
        /// </summary>
        public static void UpdateQuestStates()
        {
            // Steps the enum by ++ through every integer value from Main up to 99, whether or not
            // a named member exists for it.
            for (var cate = QuestCategory.ID.Main; (int)cate < 100; ++cate) {
                var qs = GetQuests(cate);
                for (int i = 0; i < qs.Length; ++i) {
                    Quest quest = qs[i];
                    if (quest == null) {
                        continue;
                    }
                    if (quest.State == Quest.StateValue.QS_ACCEPT) {
                        bool isDone = true;
                        for (int j = 0; j < quest.QuestTargets.Count; ++j ) {
                            QuestTarget qt = quest.QuestTargets[j];
                            if (!qt.IsDone()) {
                                isDone = false;
                                break;
                            }
                        }
                        if (isDone) {
                            quest.State = Quest.StateValue.QS_FULFILL;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载静态表
        /// </summary>
        public static void LoadTable()
        {
            //任务静态表数据
            {
                // Clearing first makes a repeated LoadTable replace the prototype table instead of
                // merging into it.
                _questPrototypes.Clear();
                foreach (var prototype in DB.QueryHelper<DB.w_quest>.QueryAll())
                {
                    var protoModel = new QuestPrototype();
                    protoModel.Id = (QuestPrototype.ID)prototype.id;
                    protoModel.Tag = prototype.tag;
                    protoModel.Name = prototype.name;
                    protoModel.Desc = prototype.desc;
                    // The category column is text converted to int and then to the category enum.
                    protoModel.Category = (QuestCategory.ID)Utility.ConvertFromString<int>(prototype.category);
                    protoModel.RequiredLV = prototype.requiredLV;
                    protoModel.RequiredLVMax = prototype.requiredLVMax;
                    // Previous and follow quest lists are semicolon-separated id lists.
                    protoModel.PrevQuests = Utility.SplitText<QuestPrototype.ID>(prototype.prev_quest, ';');
                    protoModel.FollowQuests = Utility.SplitText<QuestPrototype.ID>(prototype.follow_quest, ';');
                    protoModel.Giveup = prototype.giveup;
                    protoModel.AutoAccept = prototype.auto_accept;
                    protoModel.AutoComplete = prototype.auto_complete;
                    protoModel.IssueNpc = Utility.ConvertFromString<int>(prototype.issue_npc);
                    protoModel.IssueLevel = Utility.ConvertFromString<int>(prototype.issue_level);
                    protoModel.IssueDialog = Utility.SplitText<string>(prototype.issue_dialog, ';');
                    protoModel.ReturnNpc = Utility.ConvertFromString<int>(prototype.return_npc);
                    protoModel.ReturnLevel = Utility.ConvertFromString<int>(prototype.return_level);
                    protoModel.ReturnDialog = Utility.SplitText<string>(prototype.return_dialog, ';');
                    // The issue and return dialog columns are parsed twice, once as strings and
                    // once as ints, into separate fields.
                    protoModel.IssueDialogId = Utility.SplitText<int>(prototype.issue_dialog, ';');
                    protoModel.ReturnDialogId = Utility.SplitText<int>(prototype.return_dialog, ';');
                    protoModel.TraceParams = Utility.SplitText<int>(prototype.trace, ';');
                    // Up to four targets come from fixed columns; a null from the factory is
                    // skipped and later targets close the gap. For example, a row with only
                    // target1 and target3 gives a two-entry list.
                    protoModel.QuestTargets = new List<QuestTarget>();
                    var qt = QuestTargetFactory.CreateQuestTarget(prototype.target1);
                    if (qt != null) {
                        qt.Desc = prototype.targetdesc1;
                        protoModel.QuestTargets.Add(qt);
                    }
                    qt = QuestTargetFactory.CreateQuestTarget(prototype.target2);
                    if (qt != null) {
                        qt.Desc = prototype.targetdesc2;
                        protoModel.QuestTargets.Add(qt);
                    } 
                    qt = QuestTargetFactory.CreateQuestTarget(prototype.target3);
                    if (qt != null) {
                        qt.Desc = prototype.targetdesc3;
                        protoModel.QuestTargets.Add(qt);
                    }
                    qt = QuestTargetFactory.CreateQuestTarget(prototype.target4);
                    if (qt != null) {
                        qt.Desc = prototype.targetdesc4;
                        protoModel.QuestTargets.Add(qt);
                    }
                    protoModel.RewardExp = prototype.reward_exp;
                    protoModel.RewardGold = prototype.reward_gold;
                    protoModel.RewardDiamond = prototype.reward_diamond;
                    // reward_item is a flat list of id;quantity pairs. For example, "101;2;205;1"
                    // gives two awards, and a five-value list also gives two because of integer
                    // division, with the last value unused.
                    var rewardItems = Utility.SplitText<uint>(prototype.reward_item, ';');
                    protoModel.RewardItems = new Award[rewardItems.Length / 2];
                    for (int r = 0; r < protoModel.RewardItems.Length; ++r) {
                        protoModel.RewardItems[r] = new Award() {
                            Id = (Award.ID)rewardItems[r * 2],
                            Quantity = rewardItems[r * 2 + 1]
                        };
                    }


                    // A later row with the same id overwrites the earlier prototype.
                    _questPrototypes[protoModel.Id] = protoModel;
                }
            }
            //任务对话
            {
                // Dialogs are cleared and reloaded, keyed by id, with a repeated id replacing the
                // earlier entry.
                Current._dialogs.Clear();
                foreach (var data in DB.QueryHelper<DB.w_quest_dialog>.QueryAll()) {
                    var dlg = new WQuestDialog();
                    dlg.Id = (WQuestDialog.ID)data.id;
                    dlg.Tag = data.tag;
                    dlg.Cate = Utility.ConvertFromString<WQuestDialog.WQuestDialogCategoryID>(data.cate);
                    dlg.Npc = Utility.ConvertFromString<NpcPrototype.ID>(data.npc);
                    dlg.Image = data.image;
                    dlg.Layout = Utility.ConvertFromString<WQuestDialog.WQuestDialogLayoutID>(data.layout);
                    dlg.Content = data.content;

                    Current._dialogs[dlg.Id] = dlg;
                }
            }

            //模块
            {
                // Module rows are written by id, and a repeated id replaces the earlier entry.
                foreach (var data in DB.QueryHelper<DB.module>.QueryAll()) {
                    var mod = new Module();
                    mod.Id = (Module.ID)data.id;
                    mod.Tag = data.tag;
                    mod.Name = data.name;
                    mod.Category = data.category;
                    mod.Param1 = data.param_1;
                    mod.Param2 = data.param_2;
                    mod.Param3 = data.param_3;

                    Current._modules[mod.Id] = mod;
                }
            }
        }

        #region 机动对话
        /// <summary>
        /// Returns null for an unknown dialog id.
        /// </summary>
        public Model.WQuestDialog GetWQuestDialog(WQuestDialog.ID dialogId)
        {
            return Current._dialogs.ContainsKey(dialogId) ? Current._dialogs[dialogId] : null;
        }

        #endregion

        #region 模块
        /// <summary>
        /// Returns null for an unknown module id.
        /// </summary>
        public Model.Module GetModule(Cafe.Model.Module.ID modId)
        {
            return Current._modules.ContainsKey(modId) ? Current._modules[modId] : null;
        }
        #endregion
        #region net methods
        /// <summary>
        /// Example: packets with is_last=0 and then is_last=1. The first clears the dictionary
        /// because the flag is true and then sets the flag false. The second adds to it without
        /// clearing and sets the flag true, so the next list starts fresh.
        /// </summary>
        private void S2C_QUEST_LIST(GameEvent e)
        {
            var rsp = e as NetPacket.S2C_QUEST_LIST;
            if (rsp != null) {
                // clear quests if this is the first package for updating quest list
                if (IsLastListGet) {
                    _quests.Clear();
                }
                IsLastListGet = (rsp.is_last > 0);

                foreach (var info in rsp.quest_arr) {
                    // Skips entries with a non-positive unique id or a zero prototype id.
                    if (info.quest_uni_id <= 0 || info.quest_id == default(uint)) {
                        continue;
                    }

                    Quest quest = new Quest((Quest.ID)info.quest_uni_id, (QuestPrototype.ID)info.quest_id);
                    quest.State = (Quest.StateValue)info.quest_state;

                    QuestPrototype proto = GetQuestPrototype((QuestPrototype.ID)info.quest_id);
                    if (proto != null) {
                        quest.Patch(proto);
                        // An active quest flagged for auto-accept makes the client send an accept
                        // request; the local state stays active until the server reports
                        // otherwise.
                        if (quest.State == Quest.StateValue.QS_ACTIVE && proto.AutoAccept > 0) {
                           
                            Net.Send(new NetPacket.C2S_QUEST_ACCEPT((uint)quest.Id));                          
                        }
                        // update l.quest_targets progress
                        int len = Math.Min(info.quest_params.Length, quest.QuestTargets.Count);
                        for (int n = 0; n < len; ++n) {
                            quest.QuestTargets[n].Count = info.quest_params[n];
                        }

                        // An accepted quest with no targets counts as fulfilled at once, since
                        // nothing remains to do.
                        if (quest.QuestTargets.Count == 0 && quest.State == Quest.StateValue.QS_ACCEPT) {
                            quest.State = Quest.StateValue.QS_FULFILL;
                        }
                    }
                    // Quests without a prototype are still stored, but the filtering queries skip
                    // them.
                    PatchQuest(quest);
                    
                }
                // The update event is raised once per packet, including packets that are not the
                // last of a list.
                Cafe.GameEvent.Notify(new Cafe.GameEvents.EventQuestListUpdated());
            }
        }
        /// <summary>
        /// A notify only changes a quest already held; an unknown unique id is ignored, yet the
        /// update event is still raised.
        /// </summary>
        private void S2C_QUEST_NTF(GameEvent e)
        {
            var rsp = e as NetPacket.S2C_QUEST_NTF;
            if (rsp != null) {
                var info = rsp.quest_arr;
                if (info.quest_uni_id > 0 && info.quest_id != default(uint)) {
                    var quest = GetQuest((Quest.ID)info.quest_uni_id);
                    if (quest != null) {
                        // The state is applied before the prototype lookup, so it changes even
                        // when no prototype is found.
                        quest.State = (Quest.StateValue)info.quest_state;
                        QuestPrototype proto = GetQuestPrototype((QuestPrototype.ID)info.quest_id);
                        if (proto != null) {
                            if (quest.State == Quest.StateValue.QS_ACTIVE && proto.AutoAccept > 0) {
                                Net.Send(new NetPacket.C2S_QUEST_ACCEPT((uint)quest.Id));
                            }
                            int len = Math.Min(info.quest_params.Length, quest.QuestTargets.Count);
                            for (int n = 0; n < len; ++n) {
                                quest.QuestTargets[n].Count = info.quest_params[n];
                            }

                            if (quest.QuestTargets.Count == 0 && quest.State == Quest.StateValue.QS_ACCEPT) {
                                quest.State = Quest.StateValue.QS_FULFILL;
                            }
                        }
                        // Stores the same object back under its id.
                        PatchQuest(quest);
                    }
                }
                Cafe.GameEvent.Notify(new Cafe.GameEvents.EventQuestListUpdated());
            }
        }
        private void S2C_QUEST_ACCEPT(GameEvent e)
        {
            var rsp = e as NetPacket.S2C_QUEST_ACCEPT;
            if (rsp != null) {
            }
        }
        /// <summary>
        /// The award array holds experience, coin and diamond at indices 0 to 2, then id,quantity
        /// pairs from index 3. Example: [50,100,0,7,3,0,0] gives exp 50, coin 100, diamond 0 and
        /// item 7 ×3, and the zero-id pair is skipped.
        /// </summary>
        private void S2C_QUEST_SETTLE(GameEvent e)
        {
            var rsp = e as NetPacket.S2C_QUEST_SETTLE;
            if (rsp != null) {
                 // 任务的其他奖励
                Cafe.GameEvents.EventQuestSubmit reward = new Cafe.GameEvents.EventQuestSubmit();
                reward.QuestId = rsp.quest_id;
                reward.Exp = rsp.award[0];
                reward.Coin = rsp.award[1];
                reward.Diamond = rsp.award[2];

                reward.Items.Clear();
                for (int i = 3; i < rsp.award.Length; i+=2) {
                    if (rsp.award[i] != default(uint)) {
                        reward.Items.Add(new Model.Award() {
                            Id = (Cafe.Model.Award.ID)rsp.award[i], 
                            Quantity = rsp.award[i + 1] 
                        });
                    }
                }
                GameEvent.Notify(reward);
            }
        }
        /// <summary>
        /// Drops the given-up quest locally by the server's id; no update event is raised here.
        /// </summary>
        private void give_up_quest_rsp(GameEvent e)
        {
            var rsp = e as NetPacket.give_up_quest_rsp;
            if (rsp != null) {
                RemoveQuest((Quest.ID)rsp.questId);
            }
        }
        #endregion

        /// <summary>
        /// These two dictionaries are static, so Uninitialize leaves them in place and static
        /// methods use them without an instance.
        /// </summary>
        private static Dictionary<QuestPrototype.ID, QuestPrototype> _questPrototypes = new Dictionary<QuestPrototype.ID, QuestPrototype>();
        private static Dictionary<Quest.ID, Quest> _quests = new Dictionary<Quest.ID, Quest>();
        /// <summary>
        /// True when the next S2C_QUEST_LIST packet starts a new list and must clear _quests first.
        /// </summary>
        private bool IsLastListGet;
        /// <summary>
        /// These are filled by the static LoadTable through Current, so they live on whichever
        /// instance Current refers to.
        /// </summary>
        private Dictionary<WQuestDialog.ID, WQuestDialog> _dialogs = new Dictionary<WQuestDialog.ID, WQuestDialog>();
        private Dictionary<Module.ID, Module> _modules = new Dictionary<Module.ID, Module>();
    }
}
