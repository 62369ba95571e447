/*
 * Writes ticket, invitor and ack, in that order, as the reply to an invite. The ack is passed as a
 * uint, and the ACK enum names its values 0 to 2.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_INVITE_ACK : RequestStream
	{
		public enum ACK { ACK_IGNORE, ACK_ACCEPT, ACK_REFUSE }
		public C2S_MATCH_INVITE_ACK(uint ticket, uint invitor, uint ack) : base(ID.C2S_MATCH_INVITE_ACK)
		{
			this.Write(ticket);
			this.Write(invitor);
			this.Write(ack);
		}
	}
}
