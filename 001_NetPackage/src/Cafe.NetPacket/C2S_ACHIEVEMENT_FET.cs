/*
 * Builds a C2S_ACHIEVEMENT_FET request that has no payload beyond its message ID.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_ACHIEVEMENT_FET : RequestStream
	{
		public C2S_ACHIEVEMENT_FET() : base(ID.C2S_ACHIEVEMENT_FET)
		{
		}
	}
}
