/*
 * Builds the cancel_ignore_role_req request, whose body is the single uint roleId passed in.
 */
namespace Cafe.NetPacket
{
    public class cancel_ignore_role_req : RequestStream
    {
        public cancel_ignore_role_req(uint roleId) : base(ID.cancel_ignore_role_req)
        {
            this.Write(roleId);
        }
    }
}
