/*
 * Builds the mod_guild_announce_req request by writing guild_announce with length argument 128.
 */
namespace Cafe.NetPacket
{
    public class mod_guild_announce_req : RequestStream
    {
        public mod_guild_announce_req(string guild_announce) : base(ID.mod_guild_announce_req)
        {
            this.Write(guild_announce, 128);
        }
    }
}
