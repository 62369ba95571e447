/*
 * Builds the read_mail_req request, whose body is the single uint mail_id passed in.
 */
namespace Cafe.NetPacket
{
    public class read_mail_req : RequestStream
    {
        public read_mail_req(uint mail_id) : base(ID.read_mail_req)
        {
            this.Write(mail_id);
        }
    }
}
