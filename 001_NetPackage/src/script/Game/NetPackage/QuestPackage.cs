/*
 * Sends an item id as a 64-bit value followed by the item count and target id. It decodes the
 * reply, which reads a 64-bit use id, then use_cnt, goal_id and npc_id as uints, in that order.
 */
namespace Cafe.NetPacket
{
    public class use_drag_goods_req : RequestStream
    {
        public use_drag_goods_req(ulong itemId, uint itemCnt, uint targetId)
            : base(NetPacket.ID.use_drag_goods_req)
        {
            Write(itemId);
            Write(itemCnt);
            Write(targetId);
        }
    }
    public class use_drag_goods_rsp : Packet
    {
        public ulong use_id;
        public uint use_cnt;
        public uint goal_id;
        public uint npc_id;

        public use_drag_goods_rsp(byte[] data)
            : base(NetPacket.ID.use_drag_goods_rsp, data)
        {
            NetStream ns = new NetStream(data);

            this.use_id = ns.ReadUInt64();
            this.use_cnt = ns.ReadUInt32();
            this.goal_id = ns.ReadUInt32();
            this.npc_id = ns.ReadUInt32();   
        }
    }
}
