/*
 * Builds the C2S_MATCH_TAKE request by writing target and then match_mode as uints.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_TAKE : RequestStream
	{
		public C2S_MATCH_TAKE(uint target, uint match_mode) : base(ID.C2S_MATCH_TAKE)
		{
			this.Write(target);
			this.Write(match_mode);
		}
	}
}
