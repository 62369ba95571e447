/*
 * Builds the get_random_shop_req request, whose body is the single uint shop_type passed in.
 */
namespace Cafe.NetPacket
{
    public class get_random_shop_req : RequestStream
    {
        public get_random_shop_req(uint shop_type) : base(ID.get_random_shop_req)
        {
            this.Write(shop_type);
        }
    }
}
