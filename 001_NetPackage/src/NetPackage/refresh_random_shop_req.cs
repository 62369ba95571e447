/*
 * Builds the refresh_random_shop_req request, whose body is the single uint shop_type passed in.
 */
namespace Cafe.NetPacket
{
    public class refresh_random_shop_req : RequestStream
    {
        public refresh_random_shop_req(uint shop_type) : base(ID.refresh_random_shop_req)
        {
            this.Write(shop_type);
        }
    }
}
