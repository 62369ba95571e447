/*
 * Builds the arena_last_score_fet_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class arena_last_score_fet_req : RequestStream
    {
        public arena_last_score_fet_req() : base(ID.arena_last_score_fet_req)
        {
        }
    }
}
