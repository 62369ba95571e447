/*
 * Builds the halt_to_move_req request from x and y scaled by 100 into ints, followed by the result
 * of Utility.yaw2byte(direction).
 */
namespace Cafe.NetPacket
{
    public class halt_to_move_req : RequestStream
    {
        public halt_to_move_req(float x, float y, byte direction) : base(ID.halt_to_move_req)
        {
            // The cast truncates toward zero, so 1.237 becomes 123 and -1.239 becomes -123.
            this.Write((int)(x * 100f));
            this.Write((int)(y * 100f));
            this.Write(Utility.yaw2byte(direction));
        }
    }
}
