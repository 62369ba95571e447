/*
 * Builds the random_shop_buy_req request by writing shop_type, grid_id and stock as uints, in that
 * order.
 */
namespace Cafe.NetPacket
{
    public class random_shop_buy_req : RequestStream
    {
        public random_shop_buy_req(uint shop_type, uint grid_id, uint stock) : base(ID.random_shop_buy_req)
        {
            this.Write(shop_type);
            this.Write(grid_id);
            this.Write(stock);
        }
    }
}
