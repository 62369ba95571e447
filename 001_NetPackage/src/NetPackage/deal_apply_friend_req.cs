/*
 * Builds the deal_apply_friend_req request from a byte pass flag followed by a uint roleId.
 */
namespace Cafe.NetPacket
{
    public class deal_apply_friend_req : RequestStream
    {
        public deal_apply_friend_req(uint pass, uint roleId) : base(ID.deal_apply_friend_req)
        {
            // The cast keeps only the low 8 bits of pass, so 1 stays 1 but 257 also becomes 1.
            this.Write((byte)pass);
            this.Write(roleId);
        }
    }
}
