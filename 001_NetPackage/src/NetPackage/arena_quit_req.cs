/*
 * Builds the arena_quit_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class arena_quit_req : RequestStream
    {
        public arena_quit_req() : base(ID.arena_quit_req)
        {
        }
    }
}
