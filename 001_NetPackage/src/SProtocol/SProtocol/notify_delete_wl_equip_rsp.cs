/*
 * Decodes a single 64-bit instance_id from the payload; the field stays 0 until the constructor's
 * read replaces it.
 */
namespace Cafe.NetPacket
{
    public class notify_delete_wl_equip_rsp : Packet
    {
        public ulong instance_id = 0;

        public notify_delete_wl_equip_rsp(byte[] data)
            : base(ID.notify_delete_wl_equip_rsp, data)
		{
            NetStream stream = new NetStream(data);
            this.instance_id = stream.ReadUInt64();
        }
    }
}
