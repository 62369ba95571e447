/*
 * Builds the C2S_SKIN_GAIN request, whose only payload is one uint skin id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_SKIN_GAIN : RequestStream
	{
		public C2S_SKIN_GAIN(uint skinId) : base(ID.C2S_SKIN_GAIN)
		{
			this.Write(skinId);
		}
	}
}
