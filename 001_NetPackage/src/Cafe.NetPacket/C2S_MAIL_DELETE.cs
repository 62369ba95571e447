/*
 * Builds a request to delete one mail by its 32-bit id.
 */
namespace Cafe.NetPacket
{
    public class C2S_MAIL_DELETE : RequestStream
    {
        public C2S_MAIL_DELETE(uint mail_id)
            : base(ID.C2S_MAIL_DELETE)
        {
            Write(mail_id);
        }
    }
}
