/*
 * Builds the arena_last_list_fet_req request, whose body is a single type byte.
 */
namespace Cafe.NetPacket
{
    public class arena_last_list_fet_req : RequestStream
    {
        public arena_last_list_fet_req(byte type) : base(ID.arena_last_list_fet_req)
        {
            this.Write(type);
        }
    }
}
