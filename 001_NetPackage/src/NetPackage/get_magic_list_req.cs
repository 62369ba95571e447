/*
 * Builds the get_magic_list_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class get_magic_list_req : RequestStream
    {
        public get_magic_list_req() : base(ID.get_magic_list_req)
        {
        }
    }
}
