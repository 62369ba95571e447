/*
 * Quest is one quest instance with its own id, the prototype it came from, a state and its own
 * target list. Patch copies a QuestPrototype into it. It builds new QuestTarget objects so that
 * progress here never touches the prototype's targets, copies each prototype property through
 * SetProperty and takes the prototype's id. A null prototype leaves the quest unchanged.
 */
using System.Collections.Generic;
using Cafe.Core;

namespace Cafe.Model
{
    public partial class Quest : AttrSet
    {

        /// <summary>
        /// Plain progress record that starts as not done, with Count and Total at zero.
        /// </summary>
        public class TargetState 
        { 
            public TargetState()
            {
                isDone = false;
                Count = 0;
                Total = 0;
            }
            
            public bool isDone {get;set;}
            public int Count { get; set; }
            public int Total { get; set; }
        }
        public Quest.ID Id { get; set; } //instance id
        public QuestPrototype.ID ProtoId { get; set; }
        public StateValue State { get; set; }
        public List<QuestTarget> QuestTargets { get; set; }

        public Quest(Quest.ID id, QuestPrototype.ID protoId)
        {
            State = StateValue.QS_NA;
            QuestTargets = new List<QuestTarget>();
            Id = id;
            ProtoId = protoId;
        }

        public void Patch(QuestPrototype proto)
        {
            if (proto != null)
            {
                QuestTargets = new List<QuestTarget>();
                foreach (var t in proto.QuestTargets)
                {
                    // Count is not copied, so each patched target starts with zero progress. The
                    // copies are plain QuestTarget objects, not the typed subclasses.
                    QuestTargets.Add(new QuestTarget() { Cate = t.Cate, Desc = t.Desc, Id = t.Id, Total = t.Total });
                }
                foreach (var entry in proto.GetProperties())
                {
                    SetProperty(entry.Value);
                }
                this.ProtoId = proto.Id;
            }
        }
        //和服务端同步修改
        public enum StateValue
        {
            QS_NA = 0,
            QS_ACTIVE = 1,//已激活未接取
            QS_ACCEPT = 2,
            QS_FULFILL = 3,
            QS_FINISH = 4,
            QS_GIVEUP = 5,
        }
    }


}
