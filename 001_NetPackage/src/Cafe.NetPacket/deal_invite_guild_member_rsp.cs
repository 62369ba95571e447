/*
 * Reads a result byte and then a guild id, which advances nIndex past the byte. It removes the
 * pending invite from that guild, then raises GuildInviteAgree.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class deal_invite_guild_member_rsp : Packet
    {
        public deal_invite_guild_member_rsp(byte[] data) : base(ID.deal_invite_guild_member_rsp, data)
		{
			int nIndex = 0;
			
			byte result = Packet.ReadByte(data, ref nIndex);
			uint guildId = Packet.ReadUInt32(data, ref nIndex);

			GameSystem.Singleton<GuildSystem>.Current.RemoveInviteInfo((Cafe.Model.Guild.ID)guildId);

			GameEvent.Notify(EventID.GuildInviteAgree);
		}
    }
}
