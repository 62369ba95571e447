/*
 * Parses a dye result: the item's 64-bit instance id, a color_id byte, then a ushort color_word,
 * in that order.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class fashion_dye_rsp : Packet
	{
		public ulong instance_id;
		public byte color_id;
		public ushort color_word;

        public fashion_dye_rsp(byte[] data) : base(ID.fashion_dye_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.instance_id = stream.ReadUInt64();
			this.color_id = stream.ReadByte();
			this.color_word = stream.ReadUInt16();
		}
	}
}
