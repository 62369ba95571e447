/*
 * Builds the get_cur_magic_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class get_cur_magic_req : RequestStream
    {
        public get_cur_magic_req() : base(ID.get_cur_magic_req)
        {
        }
    }
}
