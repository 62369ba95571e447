/*
 * Decodes a single 32-bit magic_id, which stays 0 until the constructor reads it.
 */
namespace Cafe.NetPacket
{
    public class notify_cur_magic_rsp : Packet
	{
		public uint magic_id = 0;

        public notify_cur_magic_rsp(byte[] data)
            : base(ID.notify_cur_magic_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.magic_id = stream.ReadUInt32();
        }
    }
}
