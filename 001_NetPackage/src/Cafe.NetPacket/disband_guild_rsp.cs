/*
 * Ignores the payload. Construction raises the GuildDisband game event.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class disband_guild_rsp : Packet
    {
        public disband_guild_rsp(byte[] data) : base(ID.disband_guild_rsp, data)
		{
            GameEvent.Notify(EventID.GuildDisband);
		}
    }
}
