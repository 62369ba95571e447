/*
 * Builds the deal_invite_guild_member_req request by writing an is_pass byte and then a uint
 * member_id, in that order.
 */
namespace Cafe.NetPacket
{
    public class deal_invite_guild_member_req : RequestStream
    {
        public deal_invite_guild_member_req(byte is_pass, uint member_id) : base(ID.deal_invite_guild_member_req)
        {
            this.Write(is_pass);
            this.Write(member_id);
        }
    }
}
