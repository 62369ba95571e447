/*
 * Builds the get_wl_on_equip_list_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class get_wl_on_equip_list_req : RequestStream
    {
        public get_wl_on_equip_list_req() : base(ID.get_wl_on_equip_list_req)
        {
        }
    }
}
