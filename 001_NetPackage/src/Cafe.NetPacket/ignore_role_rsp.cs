/*
 * Raises IgnoreFriend on receipt; the payload is not read.
 */
using Cafe.GameEvents;
namespace Cafe.NetPacket
{
    public class ignore_role_rsp : Packet
    {
        public ignore_role_rsp(byte[] data)
            : base(ID.ignore_role_rsp, data)
        {
            GameEvent.Notify(EventID.IgnoreFriend);
        }
    }
}
