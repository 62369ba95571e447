/*
 * Reads a role id, asks GuildSystem to patch the current guild with its own GetMyGuild result,
 * then raises GuildKick, so listeners run after the patch.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
    public class kick_guild_member_rsp : Packet
    {
        public kick_guild_member_rsp(byte[] data)
            : base(ID.kick_guild_member_rsp, data)
        {
            int offset = 0;
            uint role_id = Packet.ReadUInt32(data, ref offset);
            GameSystem.Singleton<GuildSystem>.Current.PatchInfo(GameSystem.Singleton<GuildSystem>.Current.GetMyGuild());
            GameEvent.Notify(EventID.GuildKick);
        }
    }
}
