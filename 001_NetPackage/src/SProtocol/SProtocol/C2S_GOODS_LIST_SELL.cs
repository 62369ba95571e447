/*
 * Encodes a sell request of exactly ten 64-bit item ids, truncating longer input and padding
 * shorter input with zeros. It also decodes the matching reply back into a ten-element ulong
 * array, read in the same order.
 */
using SLua;

namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for shop: ID.C2S_GOODS_LIST_SELL.
    /// </summary>
    /// C2S_GOODS_LIST_SELL数据结结构
    public class C2S_GOODS_LIST_SELL : RequestStream
    {
		public C2S_GOODS_LIST_SELL(ulong[] item_id) : base(ID.C2S_GOODS_LIST_SELL)
        {
			int lenth = 10;//定长
			// With 3 ids, item_len is 3 and seven zeros follow; with 12 ids, only the first 10 are
			// written. A null array throws here.
			int item_len = System.Math.Min(lenth, item_id.Length);
			for (int i = 0; i < item_len; i++)
			{
				this.Write(item_id[i]);
			}

			//填充到定长
			for (int i = item_len; i < lenth; i++)
			{
				this.Write((ulong)0);
			}
		}
	}
    
    /// <summary>
    /// Packet for shop: ID.S2C_GOODS_LIST_SELL.
    /// </summary>
    /// 
    /// S2C_GOODS_LIST_SELL数据结结构
    public class S2C_GOODS_LIST_SELL : Packet
	{
		public ulong[] item_id = new ulong[10];

        public S2C_GOODS_LIST_SELL(byte[] data) : base(ID.S2C_GOODS_LIST_SELL, data)
        {
            NetStream stream = new NetStream(data);
			// The preallocated array length sets how many values are read, so the reply is fixed
			// at ten values.
			this.item_id = stream.ReadUInt64Array(this.item_id.Length);
		}
	}
}
