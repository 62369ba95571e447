/*
 * Builds the notify_apply_friend_result_req request; nothing is written after the base constructor
 * takes its ID.
 */
namespace Cafe.NetPacket
{
    public class notify_apply_friend_result_req : RequestStream
    {
        public notify_apply_friend_result_req() : base(ID.notify_apply_friend_result_req)
        {
        }
    }
}
