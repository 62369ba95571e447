/*
 * Decodes the reply by building a c_role_custom_info_item from the payload, starting at offset
 * zero.
 */
namespace Cafe.NetPacket
{
    public class get_role_custom_info_rsp : Packet
    {
        public get_role_custom_info_rsp(byte[] data)
            : base(ID.get_role_custom_info_rsp, data)
        {
            int offset = 0;
            c_role_custom_info_item item = new c_role_custom_info_item(data, ref offset);
        }
    }
}
