/*
 * Builds the arena_queue_cnt_fet_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class arena_queue_cnt_fet_req : RequestStream
    {
        public arena_queue_cnt_fet_req() : base(ID.arena_queue_cnt_fet_req)
        {
        }
    }
}
