/*
 * Builds the empty request for a random name and parses the reply. The reply holds two 32-bit
 * values read in a fixed order, not text.
 */
namespace Cafe.NetPacket
{
    public class C2S_ACCOUNT_RANDOM_NAME_FET : RequestStream
    {
        public C2S_ACCOUNT_RANDOM_NAME_FET()
            : base(ID.C2S_ACCOUNT_RANDOM_NAME_FET)
        {
        }
    }

    public class S2C_ACCOUNT_RANDOM_NAME : Packet
    {
        public uint last_name;
        public uint first_name;

        public S2C_ACCOUNT_RANDOM_NAME(byte[] data)
            : base(ID.S2C_ACCOUNT_RANDOM_NAME, data)
        {
            NetStream stream = new NetStream(data);
            // last_name comes before first_name on the wire.
            last_name = stream.ReadUInt32();
            
            first_name = stream.ReadUInt32();
        }
    }
}
