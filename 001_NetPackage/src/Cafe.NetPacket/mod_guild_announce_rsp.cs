/*
 * Raises GuildDesc on receipt without reading the payload.
 */
namespace Cafe.NetPacket
{
    public class mod_guild_announce_rsp : Packet
    {
        public mod_guild_announce_rsp(byte[] data)
            : base(ID.mod_guild_announce_rsp, data)
        {
            GameEvent.Notify(EventID.GuildDesc);
        }
    }
}
