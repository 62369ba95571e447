/*
 * Builds the C2S_ACHIEVEMENT_AWARD request, whose only payload is one ushort achievement id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_ACHIEVEMENT_AWARD : RequestStream
	{
		public C2S_ACHIEVEMENT_AWARD(ushort achid) : base(ID.C2S_ACHIEVEMENT_AWARD)
		{
			this.Write(achid);
		}
	}
}
