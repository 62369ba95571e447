/*
 * Raises PlayBegin on receipt; the payload is not read.
 */
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class notify_play_begin_rsp : Packet
    {
        public notify_play_begin_rsp(byte[] data)
            : base(ID.notify_play_begin_rsp, data)
        {
            GameEvent.Notify(EventID.PlayBegin);
        }
    }
}
