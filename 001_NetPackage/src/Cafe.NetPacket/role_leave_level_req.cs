/*
 * Builds a request with only the 12-byte header and no payload.
 */
namespace Cafe.NetPacket
{
    public class role_leave_level_req : RequestStream
    {
        public role_leave_level_req()
            : base(ID.role_leave_level_req)
        {
        }
    }
}
