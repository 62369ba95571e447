using SLua;

namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for mall: ID.get_mall_list_req.
    /// </summary>
    /// get_mall_list_req
    public class get_mall_list_req : RequestStream
    {
        public get_mall_list_req() : base(ID.get_mall_list_req)
        {
        }
    }
}
