/*
 * Builds a header-only request of 12 bytes with no payload fields.
 */
namespace Cafe.NetPacket
{
    //死亡复活
    public class role_revive_list_fet_req : RequestStream
    {
        public role_revive_list_fet_req()
            : base(ID.role_revive_list_fet_req)
        {
        }
    }
}
