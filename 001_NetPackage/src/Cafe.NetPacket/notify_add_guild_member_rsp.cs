/*
 * Parses a new guild member notice. When a local guild is loaded, it adds that member with role id
 * and authority and patches GuildSystem.
 */
using Cafe.GameSystems;
using Cafe.GameEvents;
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class notify_add_guild_member_rsp : Packet
    {
        public notify_add_guild_member_rsp(byte[] data)
            : base(ID.notify_add_guild_member_rsp, data)
        {
            int offset = 0;
            uint RoleId = Packet.ReadUInt32(data, ref offset);
            uint AuthId = Packet.ReadUInt32(data, ref offset);
            uint GuildId = Packet.ReadUInt32(data, ref offset);
            // With no guild loaded, the member is dropped, but GuildMemberList is still raised
            // below.
            var guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
            if (guild != null)
            {
                // Both ids pass through int before the enum casts.
                guild.Members.Add(new GuildMember() { RoleId = (RoleID)(int)RoleId, AuthId = (GuildAuth.ID)(int)AuthId });
                GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
            }
            // This is raised on every notice, after any patch.
            GameEvent.Notify(EventID.GuildMemberList);
        }
    }
}
