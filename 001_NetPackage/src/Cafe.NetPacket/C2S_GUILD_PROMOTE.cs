/*
 * Sends a guild promote request with one type value and parses a reply that echoes type followed
 * by attr_id.
 */
namespace Cafe.NetPacket
{
    public class C2S_GUILD_PROMOTE_ATTR : RequestStream
    {
        public C2S_GUILD_PROMOTE_ATTR(uint type)
            : base(ID.C2S_GUILD_PROMOTE_ATTR)
        {
            Write(type);
        }
    }

    public class S2C_GUILD_PROMOTE_ATTR : Packet
    {
        public uint type;
        public uint attr_id;

        public S2C_GUILD_PROMOTE_ATTR(byte[] data)
            : base(ID.S2C_GUILD_PROMOTE_ATTR, data)
        {
            NetStream stream = new NetStream(data);
            // type must be read before attr_id; swapping the reads would swap the two values.
            type = stream.ReadUInt32();
            attr_id = stream.ReadUInt32();
        }
    }
}
