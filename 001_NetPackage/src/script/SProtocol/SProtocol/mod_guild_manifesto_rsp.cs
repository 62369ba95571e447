/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
namespace Cafe.NetPacket
{
    public class mod_guild_manifesto_rsp : Packet
    {
        public mod_guild_manifesto_rsp(byte[] data)
            : base(ID.mod_guild_manifesto_rsp, data)
        {
        }
    }
}
