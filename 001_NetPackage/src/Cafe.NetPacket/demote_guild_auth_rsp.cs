/*
 * Reads a role id and then the new authority as uints. It updates that member's entry in the guild
 * system, then raises GuildDemote after the change.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class demote_guild_auth_rsp : Packet
    {
        public demote_guild_auth_rsp(byte[] data) : base(ID.demote_guild_auth_rsp, data)
		{
			int nIndex = 0;
			
			uint roleId = Packet.ReadUInt32(data, ref nIndex);
			uint authority = Packet.ReadUInt32(data, ref nIndex);

			GameSystem.Singleton<GuildSystem>.Current.ChangeGuildMemberInfo(roleId, authority);

            GameEvent.Notify(EventID.GuildDemote);
		}
    }
}
