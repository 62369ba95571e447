/*
 * Parses a guild invitation into a GuildInviteInfo: inviter id and name, then guild id and name.
 * It hands the info to GuildSystem, then raises GuildInvite.
 */
using System;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_guild_invite_rsp : Packet
    {
        public notify_guild_invite_rsp(byte[] data)
            : base(ID.notify_guild_invite_rsp, data)
        {
            int offset = 0;

            UInt32 RoleId = Packet.ReadUInt32(data, ref offset);
            // Each name follows its id, so the layout alternates id, 32-length name, id, 32-length
            // name.
            string RoleName = Packet.ReadString(data, ref offset, 32);
            UInt32 GuildId = Packet.ReadUInt32(data, ref offset);
            string GuildName = Packet.ReadString(data, ref offset, 32);

            GuildInviteInfo info = new GuildInviteInfo()
            {
                GuildId = (Guild.ID)(int)GuildId,
                GuildName = GuildName,
                RoleId = (RoleID)(int)RoleId,
                RoleName = RoleName,
            };
            // The info is patched in before the event fires.
            GameSystem.Singleton<GuildSystem>.Current.PatchInviteInfo(info);

            GameEvent.Notify(EventID.GuildInvite);
        }
    }
}
