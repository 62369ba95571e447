/*
 * Decodes two 32-bit values, last_magic_id and then magic_id, in wire order; both default to 0.
 */
namespace Cafe.NetPacket
{
    public class magic_upgrade_rsp : Packet
    {
        public uint last_magic_id = 0;
        public uint magic_id = 0;

        public magic_upgrade_rsp(byte[] data)
            : base(ID.magic_upgrade_rsp, data)
		{
            NetStream stream = new NetStream(data);
            this.last_magic_id = stream.ReadUInt32();
            this.magic_id = stream.ReadUInt32();
        }
    }
}
