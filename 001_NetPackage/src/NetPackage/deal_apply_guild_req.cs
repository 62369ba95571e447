/*
 * Builds the deal_apply_guild_req request by writing an is_pass byte and then a uint member_id, in
 * that order.
 */
namespace Cafe.NetPacket
{
    public class deal_apply_guild_req : RequestStream
    {
        public deal_apply_guild_req(byte is_pass, uint member_id) : base(ID.deal_apply_guild_req)
        {
            this.Write(is_pass);
            this.Write(member_id);
        }
    }
}
