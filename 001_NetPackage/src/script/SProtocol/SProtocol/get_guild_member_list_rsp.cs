/*
 * Applies one page of the guild member list to the player's guild. A last-page flag byte and eight
 * member records are read from the payload. Records with a nonzero id are appended to the guild's
 * members, and the guild is passed back to the guild system. A GuildMemberList event then fires. A
 * static flag persists across instances, so only the first page of a sequence clears the existing
 * member list.
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class get_guild_member_list_rsp : Packet
    {
        /// <summary>
        /// True when the next response begins a new sequence, taken from the previous page's
        /// last-page byte.
        /// </summary>
        private static bool s_first_page = true;

        public get_guild_member_list_rsp(byte[] data)
            : base(ID.get_guild_member_list_rsp, data)
		{
            int offset = 0;
            byte is_last = Packet.ReadByte(data, ref offset);
            int len = 8;
            Info[] arr = new Info[len];
            for (int i = 0; i < len; i++)
            {
                Info info = new Info()
                {
                    member_id = Packet.ReadUInt32(data, ref offset),
                    member_type = Packet.ReadUInt32(data, ref offset),
                    member_value = Packet.ReadUInt32(data, ref offset),
                };
                arr[i] = info;
            }

            Guild guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
            if (guild != null)
            {
                if (s_first_page)
                    guild.Members.Clear();
                for (int i = 0; i < len; i++)
                {
                    Info info = arr[i];
                    // A zero member id marks an empty slot, which is skipped.
                    if (info.member_id == 0)
						continue;

                    guild.Members.Add(new GuildMember()
					{
						RoleId = (Cafe.Model.RoleID)info.member_id,
						AuthId = (GuildAuth.ID)info.member_type,
					});
                }
                GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
            }
            // This runs even when there is no guild, so page tracking stays in step. A nonzero
            // last-page byte makes the next response clear the list again.
            s_first_page = is_last != 0;
            GameEvent.Notify(EventID.GuildMemberList);
		}

        public class Info
        {
            public uint member_id;
            public uint member_type;
            public uint member_value;
        }
    }
}
