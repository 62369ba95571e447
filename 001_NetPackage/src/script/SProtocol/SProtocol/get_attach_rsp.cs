/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
namespace Cafe.NetPacket
{
    public class get_attach_rsp : Packet
    {
        public get_attach_rsp(byte[] data)
            : base(ID.get_attach_rsp, data)
        {
        }
    }
}
