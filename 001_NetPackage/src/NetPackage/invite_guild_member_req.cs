/*
 * Builds the invite_guild_member_req request by writing a uint invite_id and then invite_name with
 * length argument 32.
 */
namespace Cafe.NetPacket
{
    public class invite_guild_member_req : RequestStream
    {
        public invite_guild_member_req(uint invite_id, string invite_name) : base(ID.invite_guild_member_req)
        {
            this.Write(invite_id);
            this.Write(invite_name, 32);
        }
    }
}
