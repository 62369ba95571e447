/*
 * Logs both arguments, then writes a 64-bit instance_id followed by a 32-bit sell_cnt as the
 * request body.
 */
using SLua;

namespace Cafe.NetPacket
{
    public class sell_goods_req : RequestStream
    {
        public sell_goods_req(ulong instance_id, uint sell_cnt) : base(ID.sell_goods_req)
		{
			Log.Debug("sell_goods_req {0} {1}", instance_id, sell_cnt);
            this.Write(instance_id);
            this.Write(sell_cnt);
		}
	}
}
