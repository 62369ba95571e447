/*
 * The heartbeat request and reply carry only their packet ids, with no payload.
 */
namespace Cafe.NetPacket
{
    public class C2S_HEART_BEAT : RequestStream
    {
        public C2S_HEART_BEAT() : base(ID.C2S_HEART_BEAT)
        {
        }
    }

    public class S2C_HEART_BEAT : Packet
    {
        public S2C_HEART_BEAT(byte[] data)
            : base(ID.S2C_HEART_BEAT, data)
        {
        }
    }
}
