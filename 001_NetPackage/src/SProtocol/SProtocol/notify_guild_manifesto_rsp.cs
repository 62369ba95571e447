/*
 * Decodes the guild manifesto as a UTF-8 string taken from a fixed 128-byte field in the payload.
 */
namespace Cafe.NetPacket
{
    public class notify_guild_manifesto_rsp : Packet
    {
        public string guild_manifesto;

        public notify_guild_manifesto_rsp(byte[] data)
            : base(ID.notify_guild_manifesto_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.guild_manifesto = stream.ReadUTF8(128);
        }
    }
}
