/*
 * Builds the get_wl_equip_part_enhance_lv_req request; nothing is written after the base
 * constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class get_wl_equip_part_enhance_lv_req : RequestStream
    {
        public get_wl_equip_part_enhance_lv_req() : base(ID.get_wl_equip_part_enhance_lv_req)
        {
        }
    }
}
