/*
 * Builds the revive request, whose payload is one revive_type byte, 13 bytes in all.
 */
namespace Cafe.NetPacket
{
    public class role_revive_req : RequestStream
    {
        public role_revive_req(byte revive_type)
            : base(ID.role_revive_req)
        {
            this.Write(revive_type);
        }
    }
}
