/*
 * Builds the item_info_fet_req request as exactly BufSize uint unit ids; BufSize is 1, so one
 * value is always written.
 */
using System;

namespace Cafe.NetPacket
{
    public class item_info_fet_req : RequestStream
    {
        public static readonly int BufSize = 1;

        public item_info_fet_req(uint[] unit_id_arr) : base(ID.item_info_fet_req)
        {
            // With BufSize 1, only unit_id_arr[0] is sent, and any further entries are ignored. A
            // null array throws on Length.
            int count = Math.Min(unit_id_arr.Length, item_info_fet_req.BufSize);
            for (int i = 0; i < count; i++)
            {
                this.Write(unit_id_arr[i]);
            }
            // An empty array still yields one uint, written as 0.
            for (int i = count; i < item_info_fet_req.BufSize; i++)
            {
                this.Write(0u);
            }
        }
    }
}
