/*
 * Builds a C2S_MATCH_READYGO request that carries only its message ID.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_READYGO : RequestStream
	{
		public C2S_MATCH_READYGO() : base(ID.C2S_MATCH_READYGO)
		{
		}
	}
}
