/*
 * Builds the get_mail_list_req request, whose body is the single uint index passed in.
 */
namespace Cafe.NetPacket
{
    public class get_mail_list_req : RequestStream
    {
        public get_mail_list_req(uint index) : base(ID.get_mail_list_req)
        {
            this.Write(index);
        }
    }
}
