/*
 * Builds the level begin request carrying one UInt32 map id, 16 bytes in total.
 */
using System;

namespace Cafe.NetPacket
{
    //进入关卡
    public class level_play_begin_req : RequestStream
    {
        public level_play_begin_req(UInt32 map_id)
            : base(ID.level_play_begin_req)
        {
            this.Write(map_id);
        }
    }
}
