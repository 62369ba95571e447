/*
 * Parses an achievement award reply as four consecutive ushorts: achid, money, honor and badge.
 * Reordering these reads would shift every later field.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_ACHIEVEMENT_AWARD : Packet
	{
		public ushort achid;
		public ushort money;
		public ushort honor;
		public ushort badge;
		public S2C_ACHIEVEMENT_AWARD(byte[] data) : base(ID.S2C_ACHIEVEMENT_AWARD, data)
		{
			NetStream stream = new NetStream(data);
			this.achid = stream.ReadUInt16();
			this.money = stream.ReadUInt16();
			this.honor = stream.ReadUInt16();
			this.badge = stream.ReadUInt16();
		}
	}
}
