/*
 * Builds the custom info request: the array's real length as a UInt32, then its bytes in a fixed
 * 256-byte field.
 */
using System;

namespace Cafe.NetPacket
{
    //更新玩家自定义信息
    public class update_role_custom_info_req : RequestStream
    {
        public update_role_custom_info_req(Byte[] custom_info) : base(ID.update_role_custom_info_req)
        {
            Write((uint)(custom_info.Length));
            // A 10-byte array gives 10 data bytes plus 246 zeros, for a 272-byte packet.
            this.Write(custom_info, 256);
        }
    }
}
