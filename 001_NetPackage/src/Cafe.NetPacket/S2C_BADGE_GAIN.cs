/*
 * Parses the S2C_BADGE_GAIN reply by reading the single uint badge id from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_BADGE_GAIN : Packet
	{
		public uint badgeId;
		public S2C_BADGE_GAIN(byte[] data) : base(ID.S2C_BADGE_GAIN, data)
		{
			NetStream stream = new NetStream(data);
			this.badgeId = stream.ReadUInt32();
		}
	}
}
