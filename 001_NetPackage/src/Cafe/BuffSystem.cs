/*
 * Builds a table of buff prototypes from every w_buff row when the system initializes, then serves
 * lookups by BuffID from that table. Initialize must run before GetBuffProto can return anything.
 * Uninitialize and Update add nothing beyond the base class.
 */
using System.Collections.Generic;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;
using UnityEngine;

namespace Cafe
{
    public class BuffSystem : GameSystem.Singleton<BuffSystem>
    {
        public Dictionary<BuffID, BuffProto> BuffProtoSet { get; protected set; }

        public override void Initialize()
        {
            base.Initialize();

            // protoSet initialize
            BuffProtoSet = new Dictionary<BuffID, BuffProto>();
            foreach (w_buff t in QueryHelper<w_buff>.QueryAll())
            {
                BuffProto data = new BuffProto();
                {
                    data.Id = (BuffID)(int)t.id;
                    data.Name = t.name;
                    data.Category = (BuffCategory)(int)t.category;
                    // Only the value 1 marks a debuff; 0, 2 or any other value leaves Debuff
                    // false.
                    data.Debuff = t.debuff == 1;
                    data.Icon = t.icon;
                    data.Duration = t.duration;
                    data.Desc = t.desc;
                    data.AudioStart = t.sound_start;
                    data.AudioEnd = t.sound_end;
                    data.AudioLoop = t.sound_loop;
                    data.AudioInterval = t.audio_interval;
                    data.AudioHit = t.sound_hit;
                    data.HoverHeight = t.hover_height;
                    data.Speed = t.speed;
                    // Attrs and Affects always hold four entries and Effects holds three, in
                    // column order, whatever the column values are.
                    data.Attrs = new[] { Attr.ParseA((t.attr_1)), Attr.ParseA((t.attr_2)), Attr.ParseA((t.attr_3)), Attr.ParseA((t.attr_4)) };
                    data.Affects = new[] { t.affect_1, t.affect_2, t.affect_3, t.affect_4 };
                    data.Effects = new[] { t.effect, t.effect2, t.effect3 };
                }
                // Add throws if two rows carry the same id, which stops Initialize partway through
                // the table.
                BuffProtoSet.Add(data.Id, data);
            }
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public BuffProto GetBuffProto(BuffID buffId)
        {
            // Returns null both before Initialize has built the table and for an id that has no
            // row.
            return BuffProtoSet != null && BuffProtoSet.ContainsKey(buffId) ? BuffProtoSet[buffId] : null;
        }
    }
}
