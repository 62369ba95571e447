/*
 * Sends an empty bag level-up request and parses the reply's single 32-bit bag level.
 */
namespace Cafe.NetPacket
{
    public class C2S_BAG_LEVELUP : RequestStream
    {
        public C2S_BAG_LEVELUP()
            : base(ID.C2S_BAG_LEVELUP)
        {
        }
    }

    public class S2C_BAG_LEVELUP : Packet
    {
        public uint bagLevel;

        public S2C_BAG_LEVELUP(byte[] data)
            : base(ID.S2C_BAG_LEVELUP, data)
        {
            NetStream stream = new NetStream(data);
            bagLevel = stream.ReadUInt32();
        }
    }
}
