/*
 * Builds the role_change_mask_req request, whose body is the single uint mask_word passed in.
 */
namespace Cafe.NetPacket
{
    public class role_change_mask_req : RequestStream
    {
        public role_change_mask_req(uint mask_word) : base(ID.role_change_mask_req)
        {
            this.Write(mask_word);
        }
    }
}
