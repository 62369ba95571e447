/*
 * Builds the dojo_matching_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class dojo_matching_req : RequestStream
    {
        public dojo_matching_req() : base(ID.dojo_matching_req)
        {
        }
    }
}
