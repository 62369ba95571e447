/*
 * Decodes three 32-bit values in wire order: magic_id, part and add_atk_value. Each is left at 0
 * until the constructor reads it.
 */
namespace Cafe.NetPacket
{
    public class magic_virtue_upgrade_rsp : Packet
    {
        public uint magic_id = 0;
        public uint part = 0;
        public uint add_atk_value = 0;

        public magic_virtue_upgrade_rsp(byte[] data)
            : base(ID.magic_virtue_upgrade_rsp, data)
		{
            NetStream stream = new NetStream(data);
            this.magic_id = stream.ReadUInt32();
            this.part = stream.ReadUInt32();
            this.add_atk_value = stream.ReadUInt32();
        }
    }
}
