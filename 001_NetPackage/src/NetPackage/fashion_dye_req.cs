/*
 * Builds the fashion_dye_req request by writing a ulong instance_id and then a uint color_id.
 */
namespace Cafe.NetPacket
{
    public class fashion_dye_req : RequestStream
    {
        public fashion_dye_req(ulong instance_id, uint color_id) : base(ID.fashion_dye_req)
        {
            this.Write(instance_id);
            this.Write(color_id);
        }
    }
}
