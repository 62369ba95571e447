/*
 * Builds the compound request from two UInt32 fields, stone_uni_id then compound_cnt, 20 bytes in
 * all.
 */
using System;

namespace Cafe.NetPacket
{
    public class stone_wl_compound_req:RequestStream
    {
        public stone_wl_compound_req(UInt32 stone_uni_id,UInt32 compound_cnt) : base(ID.stone_wl_compound_req)
        {
            this.Write(stone_uni_id);
            this.Write(compound_cnt);
        }
    }
}
