/*
 * Parses an invite reply: ticket, invitor and invitee as uints, then ack. The ack is read as a
 * single byte and widened into the uint field. The ACK enum names values 0 to 2.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_INVITE_ACK : Packet
	{
		public enum ACK { ACK_IGNORE, ACK_ACCEPT, ACK_REFUSE }
		public uint ticket;
		public uint invitor;
		public uint invitee;
		public uint ack;
		public S2C_MATCH_INVITE_ACK(byte[] data) : base(ID.S2C_MATCH_INVITE_ACK, data)
		{
			NetStream stream = new NetStream(data);
			this.ticket = stream.ReadUInt32();
			this.invitor = stream.ReadUInt32();
			this.invitee = stream.ReadUInt32();
			this.ack = stream.ReadByte();
		}
	}
}
