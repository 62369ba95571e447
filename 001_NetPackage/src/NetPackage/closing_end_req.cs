/*
 * Builds the closing_end_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class closing_end_req : RequestStream
    {
        public closing_end_req() : base(ID.closing_end_req)
        {
        }
    }
}
