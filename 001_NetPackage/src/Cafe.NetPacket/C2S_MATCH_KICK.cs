/*
 * Builds the C2S_MATCH_KICK request by writing ticket and then kick_who as uints.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_MATCH_KICK : RequestStream
	{
		public C2S_MATCH_KICK(uint ticket, uint kick_who) : base(ID.C2S_MATCH_KICK)
		{
			this.Write(ticket);
			this.Write(kick_who);
		}
	}
}
