/*
 * Builds the arena_cur_queue_fet_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class arena_cur_queue_fet_req : RequestStream
    {
        public arena_cur_queue_fet_req() : base(ID.arena_cur_queue_fet_req)
        {
        }
    }
}
