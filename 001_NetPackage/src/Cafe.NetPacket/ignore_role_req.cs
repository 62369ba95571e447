/*
 * Builds the request that sends a name as a fixed 32-byte field.
 */
namespace Cafe.NetPacket
{
    //屏蔽指定玩家
    public class ignore_role_req : RequestStream
    {
        public ignore_role_req(string name)
            : base(ID.ignore_role_req)
        {
            this.Write(name, 32);
        }
    }
}
