/*
 * Builds the get_svr_time_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class get_svr_time_req : RequestStream
    {
        public get_svr_time_req() : base(ID.get_svr_time_req)
        {
        }
    }
}
