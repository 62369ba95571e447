/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
namespace Cafe.NetPacket
{
    public class mod_cur_magic_rsp : Packet
    {
        public mod_cur_magic_rsp(byte[] data)
            : base(ID.mod_cur_magic_rsp, data)
        {
        }
    }
}
