/*
 * Parses the take reply: ticket, target and match_mode as uints, followed by a single seat_count
 * byte, in that wire order.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_TAKE : Packet
	{
		public uint ticket;
		public uint target;
		public uint match_mode;
		public byte seat_count;
		public S2C_MATCH_TAKE(byte[] data) : base(ID.S2C_MATCH_TAKE, data)
		{
			NetStream stream = new NetStream(data);
			this.ticket = stream.ReadUInt32();
			this.target = stream.ReadUInt32();
			this.match_mode = stream.ReadUInt32();
			this.seat_count = stream.ReadByte();
		}
	}
}
