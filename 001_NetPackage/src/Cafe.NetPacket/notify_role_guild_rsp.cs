/*
 * Parses the player's guild id and 32-length guild name and writes both onto the player's own role
 * as attributes.
 */
using System;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_role_guild_rsp : Packet
    {
        public notify_role_guild_rsp(byte[] data)
            : base(ID.notify_role_guild_rsp, data)
        {
            int offset = 0;

            UInt32 GuildId = Packet.ReadUInt32(data, ref offset);
            String GuildName = Packet.ReadString(data, ref offset, 32);

            var role = RoleSystem.Myself();
            // With no local role, both values are dropped.
            if (role != null)
            {
                role.SetAttribute(AttrID.GuildId, GuildId);
                role.SetAttribute(AttrID.GuildName, GuildName);
            }

        }
    }
}
