/*
 * Builds the C2S_BADGE_GAIN request, carrying a single uint badge id as its payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_BADGE_GAIN : RequestStream
	{
		public C2S_BADGE_GAIN(uint badgeId) : base(ID.C2S_BADGE_GAIN)
		{
			this.Write(badgeId);
		}
	}
}
