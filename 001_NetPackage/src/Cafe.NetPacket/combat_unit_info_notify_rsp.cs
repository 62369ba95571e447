/*
 * Parses a unit status notice of exactly four entries, each unit id, current hp and current anger,
 * in that order.
 */
namespace Cafe.NetPacket
{
    public class combat_unit_info_notify_rsp : Packet
    {
        public struct Info
        {
            public uint unit_id;
            public uint cur_hp;
            public uint cur_anger;
        }
        public Info[] info;

        public combat_unit_info_notify_rsp(byte[] data)
            : base(ID.combat_unit_info_notify_rsp, data)
        {
            NetStream stream = new NetStream(data);
            // The array is created here, and its length of four sets how many entries are read.
            info = new Info[4];
            for (int i = 0; i < info.Length; ++i)
                info[i] = new Info
                {
                    unit_id = stream.ReadUInt32(),
                    cur_hp = stream.ReadUInt32(),
                    cur_anger = stream.ReadUInt32(),
                };
        }
    }
}
