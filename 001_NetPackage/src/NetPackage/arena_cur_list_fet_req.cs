/*
 * Builds the arena_cur_list_fet_req request, whose body is a single type byte.
 */
namespace Cafe.NetPacket
{
    public class arena_cur_list_fet_req : RequestStream
    {
        public arena_cur_list_fet_req(byte type) : base(ID.arena_cur_list_fet_req)
        {
            this.Write(type);
        }
    }
}
