/*
 * Parses the match-giveup notice by reading the single uint role value from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_GIVEUP : Packet
	{
		public uint role;
		public S2C_MATCH_GIVEUP(byte[] data) : base(ID.S2C_MATCH_GIVEUP, data)
		{
			NetStream stream = new NetStream(data);
			this.role = stream.ReadUInt32();
		}
	}
}
