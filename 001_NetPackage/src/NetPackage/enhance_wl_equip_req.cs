/*
 * Builds the enhance_wl_equip_req request by writing part and then enhance_stone_cnt, both as
 * uint.
 */
namespace Cafe.NetPacket
{
    public class enhance_wl_equip_req : RequestStream
    {
        public enhance_wl_equip_req(uint part, uint enhance_stone_cnt) : base(ID.enhance_wl_equip_req)
        {
            this.Write(part);
            this.Write(enhance_stone_cnt);
        }
    }
}
