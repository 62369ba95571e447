/*
 * Parses a notice of exactly four entries, each two 32-bit values, with no header before them.
 */
namespace Cafe.NetPacket
{
    public class combat_op_broken_notify_rsp : Packet
    {
        public struct Info
        {
            public uint uint_id;
            public uint break_type;
        }
        public Info[] info;

        public combat_op_broken_notify_rsp(byte[] data)
            : base(ID.combat_op_broken_notify_rsp, data)
        {
            NetStream stream = new NetStream(data);
            // The length of four set here decides how many pairs are read.
            info = new Info[4];
            for (int i = 0; i < info.Length; ++i)
                info[i] = new Info
                {
                    uint_id = stream.ReadUInt32(),
                    break_type = stream.ReadUInt32(),
                };
        }
    }
}
