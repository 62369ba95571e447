/*
 * Builds the C2S_ACHIEVEMENT_FET1 request, whose only payload is one ushort achievement id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_ACHIEVEMENT_FET1 : RequestStream
	{
		public C2S_ACHIEVEMENT_FET1(ushort achid) : base(ID.C2S_ACHIEVEMENT_FET1)
		{
			this.Write(achid);
		}
	}
}
