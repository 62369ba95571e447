/*
 * Parses an invitation: invitor, ticket, target and mode as uints, then a count byte, read
 * strictly in that order.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_INVITE : Packet
	{
		public uint invitor;
		public uint ticket;
		public uint target;
		public uint mode;
		public byte count;
		public S2C_MATCH_INVITE(byte[] data) : base(ID.S2C_MATCH_INVITE, data)
		{
			NetStream stream = new NetStream(data);
			this.invitor = stream.ReadUInt32();
			this.ticket = stream.ReadUInt32();
			this.target = stream.ReadUInt32();
			this.mode = stream.ReadUInt32();
			this.count = stream.ReadByte();
		}
	}
}
