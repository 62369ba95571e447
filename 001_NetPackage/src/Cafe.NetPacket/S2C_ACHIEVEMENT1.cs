/*
 * Parses one achievement entry: a ushort id, a ushort count, then a single award byte, read in
 * that wire order.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_ACHIEVEMENT1 : Packet
	{
		public ushort achid;
		public ushort count;
		public byte award;
		public S2C_ACHIEVEMENT1(byte[] data) : base(ID.S2C_ACHIEVEMENT1, data)
		{
			NetStream stream = new NetStream(data);
			this.achid = stream.ReadUInt16();
			this.count = stream.ReadUInt16();
			this.award = stream.ReadByte();
		}
	}
}
