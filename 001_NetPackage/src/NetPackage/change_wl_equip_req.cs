/*
 * Builds the change_wl_equip_req request by writing a uint equip_part and then a 64-bit ulong
 * instance_id.
 */
namespace Cafe.NetPacket
{
    public class change_wl_equip_req : RequestStream
    {
        public change_wl_equip_req(uint equip_part, ulong instance_id) : base(ID.change_wl_equip_req)
        {
            this.Write(equip_part);
            this.Write(instance_id);
        }
    }
}
