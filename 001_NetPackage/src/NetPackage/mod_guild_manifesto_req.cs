/*
 * Builds the mod_guild_manifesto_req request by writing guild_manifesto with length argument 128.
 */
namespace Cafe.NetPacket
{
    public class mod_guild_manifesto_req : RequestStream
    {
        public mod_guild_manifesto_req(string guild_manifesto) : base(ID.mod_guild_manifesto_req)
        {
            this.Write(guild_manifesto, 128);
        }
    }
}
