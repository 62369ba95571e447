/*
 * Decodes three 32-bit values in order: part, index and stone_id. Each stays 0 until it is read.
 */
namespace Cafe.NetPacket
{
    public class inlay_wl_equip_rsp : Packet
    {
        public uint part = 0;
        public uint index = 0;
        public uint stone_id = 0;

        public inlay_wl_equip_rsp(byte[] data)
            : base(ID.inlay_wl_equip_rsp, data)
		{
            NetStream stream = new NetStream(data);
            this.part = stream.ReadUInt32();
            this.index = stream.ReadUInt32();
            this.stone_id = stream.ReadUInt32();
        }
    }
}
