/*
 * Reads a 64-bit instance_id at byte 0 and a 32-bit sell_cnt at byte 8 with BitConverter in host
 * byte order, then calls InventorySystem.GetSellGoodsRsp.
 */
using SLua;

namespace Cafe.NetPacket
{
    public class sell_goods_rsp : Packet
    {
        public sell_goods_rsp(byte[] data) : base(ID.sell_goods_rsp, data)
        {
			int offset = 0;
			ulong instance_id = System.BitConverter.ToUInt64(data, offset);
			offset += 8;
			uint sell_cnt = System.BitConverter.ToUInt32(data, offset);
			offset += 4;
			
			InventorySystem.GetSellGoodsRsp();
		}
	}
}
