/*
 * Raises FriendApply on receipt; the payload is not read.
 */
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class deal_apply_friend_rsp : Packet
    {
        public deal_apply_friend_rsp(byte[] data)
            : base(ID.deal_apply_friend_rsp, data)
        {
            GameEvent.Notify(EventID.FriendApply);
        }
    }
}
