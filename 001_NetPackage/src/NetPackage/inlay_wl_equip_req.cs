/*
 * Builds the inlay_wl_equip_req request by writing a uint part, a uint index and then a ulong
 * instance_id, in that order.
 */
namespace Cafe.NetPacket
{
    public class inlay_wl_equip_req : RequestStream
    {
        public inlay_wl_equip_req(uint part, uint index, ulong instance_id) : base(ID.inlay_wl_equip_req)
        {
            this.Write(part);
            this.Write(index);
            this.Write(instance_id);
        }
    }
}
