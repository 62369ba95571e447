/*
 * Builds the C2S_BADGE_SELECT request, whose payload is one uint badge id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_BADGE_SELECT : RequestStream
	{
		public C2S_BADGE_SELECT(uint badgeId) : base(ID.C2S_BADGE_SELECT)
		{
			this.Write(badgeId);
		}
	}
}
