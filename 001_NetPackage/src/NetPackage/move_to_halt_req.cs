/*
 * Builds the move_to_halt_req request from x and y scaled by 100 into ints, followed by the result
 * of Utility.yaw2byte(yaw).
 */
namespace Cafe.NetPacket
{
    public class move_to_halt_req : RequestStream
    {
        public move_to_halt_req(float x, float y, uint yaw) : base(ID.move_to_halt_req)
        {
            // The cast truncates toward zero, so 2.459 becomes 245 and -0.5 becomes -50.
            this.Write((int)(x * 100f));
            this.Write((int)(y * 100f));
            this.Write(Utility.yaw2byte(yaw));
        }
    }
}
