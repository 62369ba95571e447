/*
 * Builds the promote_guild_auth_req request by writing member_id and then to_auth, both as uint.
 */
namespace Cafe.NetPacket
{
    public class promote_guild_auth_req : RequestStream
    {
        public promote_guild_auth_req(uint member_id, uint to_auth) : base(ID.promote_guild_auth_req)
        {
            this.Write(member_id);
            this.Write(to_auth);
        }
    }
}
