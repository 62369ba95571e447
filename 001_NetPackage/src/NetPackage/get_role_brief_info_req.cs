/*
 * Builds the get_role_brief_info_req request by writing a uint other_role_id and then
 * other_nick_name with length argument 32.
 */
namespace Cafe.NetPacket
{
    public class get_role_brief_info_req : RequestStream
    {
        public get_role_brief_info_req(uint other_role_id, string other_nick_name) : base(ID.get_role_brief_info_req)
        {
            this.Write(other_role_id);
            this.Write(other_nick_name, 32);
        }
    }
}
