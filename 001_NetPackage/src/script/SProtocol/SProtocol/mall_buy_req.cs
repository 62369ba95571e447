using SLua;

namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for shop: ID.mall_buy_req.
    /// 
    /// [C2S][mall_buy_req]
    /// struct mall_buy_req
    /// {
    /// 	uint32 buy_id;
    /// 	uint32 buy_cnt;
    /// };
    /// 
    /// [S2C][mall_buy_rsp]
    /// response mall_buy_rsp {
    /// 	uint32 buy_id;
    /// 	uint32 buy_cnt;
    /// };
    /// </summary>
    /// 是否购买商城物品
    public class mall_buy_req : RequestStream
    {
        public mall_buy_req(uint buy_id, uint buy_cnt) : base(ID.mall_buy_req)
        {
            Log.Debug("mall_buy_req {0} {1}", buy_id, buy_cnt);
            this.Write(buy_id);
            this.Write(buy_cnt);
        }
    }

    /// <summary>
    /// Packet for shop: ID.mall_buy_rsp.
    /// </summary>
    /// mall_buy_req响应
    public class mall_buy_rsp : Packet
    {        
        public mall_buy_rsp(byte[] data) : base(ID.mall_buy_rsp, data)
        {
			int offset = 0;
			uint buy_id = System.BitConverter.ToUInt32(data, offset);
			offset += 4;
			uint buy_cnt = System.BitConverter.ToUInt32(data, offset);
			offset += 4;
						
			GameEvent.Notify(EventID.MallBuyRsp);
		}
	}
}
