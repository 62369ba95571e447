/*
 * Builds the mod_cur_magic_req request, whose body is the single uint magic_id passed in.
 */
namespace Cafe.NetPacket
{
    public class mod_cur_magic_req : RequestStream
    {
        public mod_cur_magic_req(uint magic_id) : base(ID.mod_cur_magic_req)
        {
            this.Write(magic_id);
        }
    }
}
