/*
 * Walks a friend list notice as exactly two c_friend_item entries read back to back from one
 * offset.
 */
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class notify_friend_list_rsp : Packet
    {
        public notify_friend_list_rsp(byte[] data)
            : base(ID.notify_friend_list_rsp, data)
        {
            int offset = 0;

            int count = 2;
            for (int i = 0; i < count; ++i)
            {
                // offset is passed by reference, so each entry starts wherever the c_friend_item
                // constructor left it.
                c_friend_item friend_item = new c_friend_item(data, ref offset);
            }
        }
    }
}
