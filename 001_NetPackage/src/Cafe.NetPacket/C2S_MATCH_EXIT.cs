/*
 * Builds a C2S_MATCH_EXIT request with no payload beyond its message ID.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_EXIT : RequestStream
	{
		public C2S_MATCH_EXIT() : base(ID.C2S_MATCH_EXIT)
		{
		}
	}
}
