/*
 * Encodes quest requests (list fetch, accept, settle, give up) and decodes the server's quest
 * list, single quest notice, accept reply and settlement awards. Quest records share one layout:
 * four uints followed by a four-slot parameter array, read in that order. The accept reply is the
 * one decoder here with a side effect: constructing it raises a game event.
 */
namespace Cafe.NetPacket
{
    public class C2S_QUEST_LIST_FET : RequestStream
    {
        public C2S_QUEST_LIST_FET()
            : base(NetPacket.ID.C2S_QUEST_LIST_FET) { }
    }

    /// <summary>
    /// Quest list page: a one-byte is_last followed by exactly 8 records.
    /// </summary>
    public class S2C_QUEST_LIST : Packet
    {
        public class Info
        {
            public uint op_type;        // quest_op_type
            public uint quest_state;    // QUEST_STATE
            public uint quest_uni_id;
            public uint quest_id;
            public uint[] quest_params = new uint[4];
        }

        public byte is_last;
        public Info[] quest_arr = new Info[8];

        public S2C_QUEST_LIST(byte[] data)
            : base(NetPacket.ID.S2C_QUEST_LIST, data)
        {
            NetStream ns = new NetStream(data);

            this.is_last = ns.ReadByte();
            for (int i = 0; i < this.quest_arr.Length; i++)
            {
                Info info = new Info();
                info.op_type = ns.ReadUInt32();
                info.quest_state = ns.ReadUInt32();
                info.quest_uni_id = ns.ReadUInt32();
                info.quest_id = ns.ReadUInt32();
                // The parameter count comes from the initializer, 4, so each record reads 8 uints
                // in total.
                info.quest_params = ns.ReadUInt32Array(info.quest_params.Length);

                this.quest_arr[i] = info;
            }
        }
    }

    public class S2C_QUEST_NTF : Packet
    {
        /// <summary>
        /// Holds a single Info record, filled field by field into the instance created here.
        /// </summary>
        public S2C_QUEST_NTF.Info quest_arr = new Info();

        public class Info
        {
            public uint op_type;        // quest_op_type
            public uint quest_state;    // QUEST_STATE
            public uint quest_uni_id;
            public uint quest_id;
            public uint[] quest_params = new uint[4];
        }

        public S2C_QUEST_NTF(byte[] data)
            : base(NetPacket.ID.S2C_QUEST_NTF, data)
        {
            NetStream ns = new NetStream(data);

            this.quest_arr.op_type = ns.ReadUInt32();
            this.quest_arr.quest_state = ns.ReadUInt32();
            this.quest_arr.quest_uni_id = ns.ReadUInt32();
            this.quest_arr.quest_id = ns.ReadUInt32();
            this.quest_arr.quest_params = ns.ReadUInt32Array(quest_arr.quest_params.Length);
        }
    }

    public class C2S_QUEST_ACCEPT : RequestStream
    {
        public C2S_QUEST_ACCEPT(uint quest_id)
            : base(NetPacket.ID.C2S_QUEST_ACCEPT)
        {
            Write(quest_id);
        }
    }

    public class S2C_QUEST_ACCEPT : Packet
    {
        /// <summary>
        /// Private and get-only; it is assigned only in the constructor.
        /// </summary>
        uint questId { get; }

        public S2C_QUEST_ACCEPT(byte[] data)
            : base(NetPacket.ID.S2C_QUEST_ACCEPT, data)
        {
            NetStream ns = new NetStream(data);
            this.questId = ns.ReadUInt32();

            // Constructing this packet notifies GameEvent immediately, with the quest id cast to
            // int. Decoding the same bytes twice raises the event twice.
            GameEvent.Notify(new GameEvents.EventQuestAccpet((int)questId));
        }
    }

    public class C2S_QUEST_SETTLE : RequestStream
    {
        public C2S_QUEST_SETTLE(uint instance_id)
            : base(NetPacket.ID.C2S_QUEST_SETTLE)
        {
            Write(instance_id);
        }
    }

    public class S2C_QUEST_SETTLE : Packet
    {
        /// <summary>
        /// 
        /// 构建任务奖励物品（4）
        /// | qst_award_type | item1 | item_cnt1 | item2 | item_cnt2 | item3 | item_cnt3 | item4 | item_cnt4 |
        /// | qst_award_role_type | item5 | item_cnt5 | item6 | item_cnt6 | item7 | item_cnt7 | item8 | item_cnt8 |
        /// 构建额外的物品/功法奖励数据
        /// | qst_award_role_type | exp | coin | diamond |
        /// </summary>
        public enum AWARD
        {
            EXP = 0,            //经验
            COIN = 1,           //铜钱
            DIAMOND = 2,        //金元宝
            ITEM1,
            ITEM_CNT1,
            ITEM2,
            ITEM_CNT2,
            ITEM3,
            ITEM_CNT3,
            ITEM4,
            ITEM_CNT4,
            ITEM5,
            ITEM_CNT5,
            ITEM6,
            ITEM_CNT6,
            ITEM7,
            ITEM_CNT7,
            ITEM8,
            ITEM_CNT8,
            MAX_AWARD    //以下用于表示奖励个数（非声望）
        }


        public uint quest_id;
        /// <summary>
        /// Length 19 equals (int)AWARD.MAX_AWARD. EXP, COIN and DIAMOND are 0 to 2, and the item
        /// and count pairs run from ITEM1 = 3 to ITEM_CNT8 = 18, so ITEM_CNT2 is 6.
        /// </summary>
        public uint[] award = new uint[19];

        public S2C_QUEST_SETTLE(byte[] data)
            : base(NetPacket.ID.S2C_QUEST_SETTLE, data)
        {
            NetStream ns = new NetStream(data);

            this.quest_id = ns.ReadUInt32();
            // Reads the quest id, then all 19 award values; the array's initial length sets the
            // count.
            this.award = ns.ReadUInt32Array(award.Length);
        }
    }


	/// <summary>
	/// Sends only the instance id, in the same shape as C2S_QUEST_SETTLE.
	/// </summary>
	public class C2S_QUEST_GIVEUP : RequestStream
	{
		public C2S_QUEST_GIVEUP(uint instance_id)
			: base(NetPacket.ID.C2S_QUEST_GIVEUP)
		{
            Write(instance_id);
		}
	}
}
