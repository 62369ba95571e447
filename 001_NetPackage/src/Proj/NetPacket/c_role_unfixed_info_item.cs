/*
 * Decodes ten unsigned 32-bit fields in fixed order from a byte array, advancing the caller's
 * cursor so reading can continue after the item.
 */
namespace Cafe.NetPacket
{
	public class c_role_unfixed_info_item : NetPacketItem
	{
		public uint vip;
		public uint diamond;
		public uint gold;
		public uint lv;
		public uint exp;
		public uint tili;
		public uint zhenqi;
		public uint shengwang;
		public uint cur_meridian_id;
		public uint tili_time;

		public c_role_unfixed_info_item(byte[] data, ref int startIndex)
			: base(data, ref startIndex)
		{
			// The base constructor consumes nothing, so vip comes from the caller's startIndex;
			// reordering these reads would shift every later field.
			this.vip = Packet.ReadUInt32(data, ref startIndex);
			this.diamond = Packet.ReadUInt32(data, ref startIndex);
			this.gold = Packet.ReadUInt32(data, ref startIndex);
			this.lv = Packet.ReadUInt32(data, ref startIndex);
			this.exp = Packet.ReadUInt32(data, ref startIndex);
			this.tili = Packet.ReadUInt32(data, ref startIndex);
			this.zhenqi = Packet.ReadUInt32(data, ref startIndex);
			this.shengwang = Packet.ReadUInt32(data, ref startIndex);
			this.cur_meridian_id = Packet.ReadUInt32(data, ref startIndex);
			this.tili_time = Packet.ReadUInt32(data, ref startIndex);
		}
	}
}
