/*
 * Parses a notice of four 32-bit flag values. The initial array only supplies the count passed to
 * ReadUInt32Array, and the returned array replaces it.
 */
namespace Cafe.NetPacket
{
    public class S2C_CD_FLAG : Packet
    {
        public uint[] flag = new uint[4];

        public S2C_CD_FLAG(byte[] data)
            : base(ID.S2C_CD_FLAG, data)
        {
            NetStream stream = new NetStream(data);
            flag = stream.ReadUInt32Array(flag.Length);
        }
    }
}
