/*
 * Builds the arena_ready_check_req request, whose body is the single if_accept byte.
 */
namespace Cafe.NetPacket
{
    public class arena_ready_check_req : RequestStream
    {
        public arena_ready_check_req(byte if_accept) : base(ID.arena_ready_check_req)
        {
            this.Write(if_accept);
        }
    }
}
