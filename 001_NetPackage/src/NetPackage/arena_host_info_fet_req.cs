/*
 * Builds the arena_host_info_fet_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class arena_host_info_fet_req : RequestStream
    {
        public arena_host_info_fet_req() : base(ID.arena_host_info_fet_req)
        {
        }
    }
}
