/*
 * Parses a notice of four guild attribute ids. The initial array only sets how many values
 * ReadUInt32Array reads.
 */
namespace Cafe.NetPacket
{
    public class S2C_GUILD_ATTR_NTF : Packet
    {
        public uint[] attr_id = new uint[4];

        public S2C_GUILD_ATTR_NTF(byte[] data)
            : base(ID.S2C_GUILD_ATTR_NTF, data)
        {
            NetStream stream = new NetStream(data);
            attr_id = stream.ReadUInt32Array(attr_id.Length);
        }
    }
}
