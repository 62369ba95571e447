/*
 * Builds the create_guild_req request by writing a uint icon_id, then guild_name with length
 * argument 32, then guild_announce with length argument 128.
 */
namespace Cafe.NetPacket
{
    public class create_guild_req : RequestStream
    {
        public create_guild_req(uint icon_id, string guild_name, string guild_announce) : base(ID.create_guild_req)
        {
            this.Write(icon_id);
            this.Write(guild_name, 32);
            this.Write(guild_announce, 128);
        }
    }
}
