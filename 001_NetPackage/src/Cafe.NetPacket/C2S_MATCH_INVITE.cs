/*
 * Builds the C2S_MATCH_INVITE request, carrying one uint invitee value.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_INVITE : RequestStream
	{
		public C2S_MATCH_INVITE(uint invitee) : base(ID.C2S_MATCH_INVITE)
		{
			this.Write(invitee);
		}
	}
}
