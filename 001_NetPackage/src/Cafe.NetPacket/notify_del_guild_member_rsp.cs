/*
 * Removes a member from the local guild by 32-bit role id and patches GuildSystem. With no guild
 * loaded, the notice changes nothing.
 */
using Cafe.GameSystems;
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class notify_del_guild_member_rsp : Packet
    {
        public notify_del_guild_member_rsp(byte[] data)
            : base(ID.notify_del_guild_member_rsp, data)
        {
            int offset = 0;
            uint member_id = Packet.ReadUInt32(data, ref offset);
            var guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
            if (guild != null)
            {
                // RemoveAll drops every member matching the id. Unlike the add notice, no event is
                // raised.
                guild.Members.RemoveAll(x => (uint)(int)x.RoleId == member_id);
                GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
            }
        }
    }
}
