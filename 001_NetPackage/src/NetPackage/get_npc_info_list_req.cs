/*
 * Builds the get_npc_info_list_req request as exactly BufSize uint npc ids. Extra ids are cut off
 * and missing ones are padded with zeros.
 */
using System;

namespace Cafe.NetPacket
{
    public class get_npc_info_list_req : RequestStream
    {
        /// <summary>
        /// This field is static and writable, so changing it changes how many uints every later
        /// request writes.
        /// </summary>
        public static int BufSize = 4;

        public get_npc_info_list_req(uint[] show_npc_id_arr) : base(ID.get_npc_info_list_req)
        {
            // Only the first BufSize ids are sent. For example, six ids send only the first four,
            // and a null array throws on Length.
            int count = Math.Min(show_npc_id_arr.Length, get_npc_info_list_req.BufSize);
            for (int i = 0; i < count; i++)
            {
                this.Write(show_npc_id_arr[i]);
            }
            // Padding keeps the body a fixed size. For example, [7, 9] is written as 7, 9, 0, 0,
            // and an empty array gives four zeros.
            for (int i = count; i < get_npc_info_list_req.BufSize; i++)
            {
                this.Write(0u);
            }
        }
    }
}
