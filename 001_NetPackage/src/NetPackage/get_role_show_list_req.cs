/*
 * Builds the get_role_show_list_req request as exactly four uint role ids, with extra ids dropped
 * and missing slots filled with zero.
 */
using System;

namespace Cafe.NetPacket
{
    public class get_role_show_list_req : RequestStream
    {
        public get_role_show_list_req(uint[] show_role_id_arr) : base(ID.get_role_show_list_req)
        {
            int buffsize = 4;
            // The count is capped at four. For example, five ids send only the first four, and a
            // null array throws on Length.
            int count = Math.Min(show_role_id_arr.Length, buffsize);
            for (int i = 0; i < count; i++)
            {
                this.Write(show_role_id_arr[i]);
            }
            // The zero padding keeps the body at four values. For example, [12] goes out as 12, 0,
            // 0, 0.
            for (int i = count; i < buffsize; i++)
            {
                this.Write(0u);
            }
        }
    }
}
