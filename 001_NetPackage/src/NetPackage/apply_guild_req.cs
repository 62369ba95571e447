/*
 * Builds the apply_guild_req request by writing a uint guild_id and then guild_name with a length
 * argument of 32.
 */
namespace Cafe.NetPacket
{
    public class apply_guild_req : RequestStream
    {
        public apply_guild_req(uint guild_id, string guild_name) : base(ID.apply_guild_req)
        {
            this.Write(guild_id);
            this.Write(guild_name, 32);
        }
    }
}
