/*
 * Builds the move request from position, yaw and velocity.
 */
using System;

namespace Cafe.NetPacket
{
    //移动
    public class move_req : RequestStream
    {
        public move_req(UInt32 yaw, UInt32 velocity, float x, float y)
            : base(ID.move_req)
        {
            // Coordinates are scaled by 100 and truncated toward zero, so 1.239 is sent as 123.
            this.Write((int)(x * 100));
            this.Write((int)(y * 100));
            this.Write(Utility.yaw2byte(yaw));
            this.Write(velocity);
        }
    }
}
