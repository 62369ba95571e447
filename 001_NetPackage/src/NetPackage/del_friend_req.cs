/*
 * Builds the del_friend_req request, whose body is the single uint roleId passed in.
 */
namespace Cafe.NetPacket
{
    public class del_friend_req : RequestStream
    {
        public del_friend_req(uint roleId) : base(ID.del_friend_req)
        {
            this.Write(roleId);
        }
    }
}
