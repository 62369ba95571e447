/*
 * Builds the get_friend_list_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class get_friend_list_req : RequestStream
    {
        public get_friend_list_req() : base(ID.get_friend_list_req)
        {
        }
    }
}
