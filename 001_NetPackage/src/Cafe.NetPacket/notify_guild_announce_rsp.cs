/*
 * Reads a guild announcement of length 128, stores it on the local guild and patches GuildSystem.
 * Without a loaded guild, the text is dropped.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_guild_announce_rsp : Packet
    {
        public notify_guild_announce_rsp(byte[] data)
            : base(ID.notify_guild_announce_rsp, data)
        {
            int offset = 0;

            string GuildAnnounce = Packet.ReadString(data, ref offset, 128);
            var guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();

            if (guild != null)
            {
                guild.Announce = GuildAnnounce;
                GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
            }
        }
    }
}
