/*
 * Builds the get_attach_req request, whose body is the single uint mail_id passed in.
 */
namespace Cafe.NetPacket
{
    public class get_attach_req : RequestStream
    {
        public get_attach_req(uint mail_id) : base(ID.get_attach_req)
        {
            this.Write(mail_id);
        }
    }
}
