/*
 * Sends a use-goods request of a 64-bit item id and a 32-bit count, and parses a reply with the
 * same two fields in the same order.
 */
using System;

namespace Cafe.NetPacket
{
    public class use_goods_req : RequestStream
    {
        public use_goods_req(UInt64 use_id, uint use_cnt)
            : base(ID.use_goods_req)
        {
            Write(use_id);
            Write(use_cnt);
        }
    }

    public class use_goods_rsp : Packet
    {
        public ulong use_id;
        public uint use_cnt;

        public use_goods_rsp(byte[] data)
            : base(ID.use_goods_rsp, data)
        {
            NetStream stream = new NetStream(data);
            use_id = stream.ReadUInt64();
            use_cnt = stream.ReadUInt32();
        }
    }
}
