/*
 * Parses the S2C_BADGE_SELECT reply by reading one uint badge id from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_BADGE_SELECT : Packet
	{
		public uint badgeId;
		public S2C_BADGE_SELECT(byte[] data) : base(ID.S2C_BADGE_SELECT, data)
		{
			NetStream stream = new NetStream(data);
			this.badgeId = stream.ReadUInt32();
		}
	}
}
