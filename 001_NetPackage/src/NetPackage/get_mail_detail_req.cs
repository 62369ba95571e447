/*
 * Builds the get_mail_detail_req request, whose body is the single uint mail_id passed in.
 */
namespace Cafe.NetPacket
{
    public class get_mail_detail_req : RequestStream
    {
        public get_mail_detail_req(uint mail_id) : base(ID.get_mail_detail_req)
        {
            this.Write(mail_id);
        }
    }
}
