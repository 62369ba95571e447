/*
 * Builds the C2S_MATCH_INFO_FET request, writing the ticket value as its only payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_INFO_FET : RequestStream
	{
		public uint ticket;
		public C2S_MATCH_INFO_FET(uint ticket) : base(ID.C2S_MATCH_INFO_FET)
		{
			this.Write(ticket);
		}
	}
}
