/*
 * Builds the item_ex1_fet_for_4_req request as exactly BufSize 64-bit ids. Extra ids are cut off,
 * and missing slots are padded with zero.
 */
using System;

namespace Cafe.NetPacket
{
    public class item_ex1_fet_for_4_req : RequestStream
    {
        public static readonly int BufSize = 4;

        public item_ex1_fet_for_4_req(ulong[] instance_id) : base(ID.item_ex1_fet_for_4_req)
        {
            // The count is capped at BufSize. For example, six ids send the first four, and a null
            // array throws on Length.
            int count = Math.Min(instance_id.Length, item_ex1_fet_for_4_req.BufSize);
            for (int i = 0; i < count; i++)
            {
                this.Write(instance_id[i]);
            }
            // The padding uses 0uL, so each slot stays eight bytes wide. For example, [5] is
            // written as 5, 0, 0, 0.
            for (int i = count; i < item_ex1_fet_for_4_req.BufSize; i++)
            {
                this.Write(0uL);
            }
        }
    }
}
