/*
 * Sends a donation request of guild id then donate id. Parses a reply that echoes both and adds a
 * donation count.
 */
namespace Cafe.NetPacket
{
    public class C2S_GUILD_DONATE : RequestStream
    {
        public C2S_GUILD_DONATE(uint guild_id, uint donate_id)
            : base(ID.C2S_GUILD_DONATE)
        {
            Write(guild_id);
            Write(donate_id);
        }
    }

    public class S2C_GUILD_DONATE : Packet
    {
        public uint guild_id;
        public uint donate_id;
        public uint donate_cnt;

        public S2C_GUILD_DONATE(byte[] data)
            : base(ID.S2C_GUILD_DONATE, data)
        {
            NetStream stream = new NetStream(data);
            guild_id = stream.ReadUInt32();
            donate_id = stream.ReadUInt32();
            // donate_cnt comes last, after the two echoed ids.
            donate_cnt = stream.ReadUInt32();

        }
    }
}
