/*
 * Builds the magic_upgrade_req request, whose body is the single uint magic_id passed in.
 */
namespace Cafe.NetPacket
{
    public class magic_upgrade_req : RequestStream
    {
        public magic_upgrade_req(uint magic_id) : base(ID.magic_upgrade_req)
        {
            this.Write(magic_id);
        }
    }
}
