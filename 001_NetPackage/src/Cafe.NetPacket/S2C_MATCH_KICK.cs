/*
 * Parses a kick notice as three uints in this order: ticket, who_kick, then kick_who. Changing the
 * order would swap the two role values.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_KICK : Packet
	{
		public uint ticket;
		public uint who_kick;
		public uint kick_who;
		public S2C_MATCH_KICK(byte[] data) : base(ID.S2C_MATCH_KICK, data)
		{
			NetStream stream = new NetStream(data);
			this.ticket = stream.ReadUInt32();
			this.who_kick = stream.ReadUInt32();
			this.kick_who = stream.ReadUInt32();
		}
	}
}
