/*
 * Raises PlayEnd on receipt without reading the payload.
 */
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class notify_play_end_rsp : Packet
    {
        public notify_play_end_rsp(byte[] data)
            : base(ID.notify_play_end_rsp, data)
        {
            GameEvent.Notify(EventID.PlayEnd);
        }
    }
}
