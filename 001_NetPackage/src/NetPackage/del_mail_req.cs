/*
 * Builds the del_mail_req request, whose body is the single uint mail_id passed in.
 */
namespace Cafe.NetPacket
{
    public class del_mail_req : RequestStream
    {
        public del_mail_req(uint mail_id) : base(ID.del_mail_req)
        {
            this.Write(mail_id);
        }
    }
}
