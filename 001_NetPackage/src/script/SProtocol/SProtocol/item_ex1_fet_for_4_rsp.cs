/*
 * Decodes exactly four entries of mixed widths, read in initializer order. Each entry is a 64-bit
 * instance_id, a color_id byte, a 32-bit valid_time, a 16-bit color_word and an is_valid byte.
 */
namespace Cafe.NetPacket
{
    public class item_ex1_fet_for_4_rsp : Packet
    {
        public Info[] infos;

        public item_ex1_fet_for_4_rsp(byte[] data)
            : base(ID.item_ex1_fet_for_4_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.infos = new Info[4];
            for (var i = 0; i < this.infos.Length; ++i)
            {
                this.infos[i] = new Info()
                {
                    instance_id = stream.ReadUInt64(),
                    color_id = stream.ReadByte(),
                    valid_time = stream.ReadUInt32(),
                    color_word = stream.ReadUInt16(),
                    is_valid = stream.ReadByte(),
                };
            }
        }

        /// <summary>
        /// Value type; the initializer builds each entry whole before it is stored in infos.
        /// </summary>
        public struct Info
        {
            public ulong instance_id;
            public byte color_id;
            public uint valid_time;
            public ushort color_word;
            public byte is_valid;
        }
    }
}
