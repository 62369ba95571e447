/*
 * Builds a C2S_PIECE_LOCATION_LIST_FET request with no payload beyond its message ID.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_PIECE_LOCATION_LIST_FET : RequestStream
	{
		public C2S_PIECE_LOCATION_LIST_FET() : base(ID.C2S_PIECE_LOCATION_LIST_FET)
		{
		}
	}
}
