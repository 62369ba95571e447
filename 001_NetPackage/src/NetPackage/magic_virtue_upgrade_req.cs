/*
 * Builds the magic_virtue_upgrade_req request by writing a uint type, a uint magic_id and then the
 * upgrade_part byte, in that order.
 */
namespace Cafe.NetPacket
{
    public class magic_virtue_upgrade_req : RequestStream
    {
        public magic_virtue_upgrade_req(uint type, uint magic_id, byte upgrade_part) : base(ID.magic_virtue_upgrade_req)
        {
            this.Write(type);
            this.Write(magic_id);
            this.Write(upgrade_part);
        }
    }
}
