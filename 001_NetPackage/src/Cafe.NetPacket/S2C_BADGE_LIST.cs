/*
 * Parses a fixed block of 128 uint badge values. The length of the initial array sets how many are
 * read.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_BADGE_LIST : Packet
	{
		public uint[] badges = new uint[128];
		public S2C_BADGE_LIST(byte[] data) : base(ID.S2C_BADGE_LIST, data)
		{
			NetStream stream = new NetStream(data);
			this.badges = stream.ReadUInt32Array(badges.Length);
		}
	}
}
