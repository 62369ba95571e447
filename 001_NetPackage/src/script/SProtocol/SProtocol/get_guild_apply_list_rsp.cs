/*
 * Decodes a flag byte and eight 32-bit applicant ids into a temporary array. It then patches
 * GuildSystem with a GuildApplyInfo for each nonzero id and finally raises GuildApplyList. All
 * decoding finishes before the first patch call.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
    public class get_guild_apply_list_rsp : Packet
    {
        public get_guild_apply_list_rsp(byte[] data)
            : base(ID.get_guild_apply_list_rsp, data)
        {
            int offset = 0;
            byte is_last = Packet.ReadByte(data, ref offset);
            int len = 8;
            Info[] arr = new Info[len];
            for (int i = 0; i < len; i++)
            {
                Info info = new Info()
                {
                    apply_id = Packet.ReadUInt32(data, ref offset),
                };
                arr[i] = info;
            }

            for (int i = 0; i < len; i++)
            {
                Info info = arr[i];
                // Zero marks an empty slot; for example, ids {12, 0, 0, …} patch only role 12.
                if (info.apply_id == 0)
                    continue;

                Cafe.Model.GuildApplyInfo applyInfo = new Model.GuildApplyInfo()
                {
                    RoleId = (Cafe.Model.RoleID)info.apply_id,
                };
                GameSystem.Singleton<GuildSystem>.Current.PatchApplyInfo(applyInfo);
            }
            GameEvent.Notify(EventID.GuildApplyList);
        }

        /// <summary>
        /// Holds one raw applicant id between the read loop and the patch loop.
        /// </summary>
        public class Info
        {
            public uint apply_id;
        }
    }
}
