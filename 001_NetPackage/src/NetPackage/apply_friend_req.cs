/*
 * Builds the apply_friend_req request by writing the name with a length argument of 32.
 */
namespace Cafe.NetPacket
{
    public class apply_friend_req : RequestStream
    {
        public apply_friend_req(string name) : base(ID.apply_friend_req)
        {
            this.Write(name, 32);
        }
    }
}
