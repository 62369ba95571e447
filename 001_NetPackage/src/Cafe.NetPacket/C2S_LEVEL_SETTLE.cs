/*
 * Builds the C2S_LEVEL_SETTLE request, carrying one uint level id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_LEVEL_SETTLE : RequestStream
	{
		public C2S_LEVEL_SETTLE(uint levelId) : base(ID.C2S_LEVEL_SETTLE)
		{
			this.Write(levelId);
		}
	}
}
