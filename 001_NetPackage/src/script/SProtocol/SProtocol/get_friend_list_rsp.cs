/*
 * Takes a one-byte is_last flag straight from the first byte, then builds eight c_friend_item
 * entries that share one advancing offset.
 */
namespace Cafe.NetPacket
{
    public class get_friend_list_rsp : Packet
    {
        public get_friend_list_rsp(byte[] data)
            : base(ID.get_friend_list_rsp, data)
        {
            int offset = 0;
            byte is_last = data[offset];
            offset += 1;
            for (int i = 0; i < 8; i++)
            {
                c_friend_item item = new c_friend_item(data, ref offset);
            }
        }
    }
}
