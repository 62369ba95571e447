/*
 * Decodes four NPC entries, each four 32-bit values (id, ins_id, npc_cur_hp, goal_id), read from
 * one NetStream in initializer order.
 */
using SLua;

namespace Cafe.NetPacket
{
    public class get_npc_info_list_rsp : Packet
    {
        public Info[] items;

        public get_npc_info_list_rsp(byte[] data) : base(ID.get_npc_info_list_rsp, data)
        {
            int offset = 0;
            // The entry count is fixed at four; items is sized to match, and the loop reads
            // exactly that many.
            int NPC_INFO_NUM = 4;
            this.items = new Info[NPC_INFO_NUM];

            NetStream stream = new NetStream(data);
            for (int i = 0; i < NPC_INFO_NUM; ++i)
            {
                this.items[i] = new Info()
                {
                    id = stream.ReadUInt32(),
                    ins_id = stream.ReadUInt32(),
                    npc_cur_hp = stream.ReadUInt32(),
                    goal_id = stream.ReadUInt32(),
                };
            }
        }

        /// <summary>
        /// Holder for one NPC entry; its fields follow the read order.
        /// </summary>
        public class Info
        {
            public uint id;
            public uint ins_id;
            public uint npc_cur_hp;
            public uint goal_id;
        }
    }
}
