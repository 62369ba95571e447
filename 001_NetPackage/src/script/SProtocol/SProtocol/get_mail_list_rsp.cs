/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
namespace Cafe.NetPacket
{
    public class get_mail_list_rsp : Packet
    {
        public get_mail_list_rsp(byte[] data)
            : base(ID.get_mail_list_rsp, data)
        {
        }
    }
}
