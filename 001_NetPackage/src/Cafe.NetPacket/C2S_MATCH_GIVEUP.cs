/*
 * Builds a C2S_MATCH_GIVEUP request with no payload beyond its message ID.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_GIVEUP : RequestStream
	{
		public C2S_MATCH_GIVEUP() : base(ID.C2S_MATCH_GIVEUP)
		{
		}
	}
}
