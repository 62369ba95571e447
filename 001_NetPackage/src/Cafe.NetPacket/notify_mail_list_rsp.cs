/*
 * Accepts the mail list notice without reading or acting on its payload.
 */
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_mail_list_rsp : Packet
    {
        public notify_mail_list_rsp(byte[] data)
            : base(ID.notify_mail_list_rsp, data)
        {
            
        }
    }
}
