/*
 * Raises FriendApply when this notice arrives, the same event deal_apply_friend_rsp raises.
 */
using System;
using Cafe.GameEvents;
namespace Cafe.NetPacket
{
    public class notify_apply_friend_result_rsp : Packet
    {
        public notify_apply_friend_result_rsp(byte[] data)
            : base(ID.notify_apply_friend_result_rsp, data)
        {
            int offset = 0;
            UInt32 role_id = BitConverter.ToUInt32(data, offset);
            offset += sizeof(UInt32);

            int size = 32;
            offset += size;

            GameEvent.Notify(EventID.FriendApply);
        }
    }
}
