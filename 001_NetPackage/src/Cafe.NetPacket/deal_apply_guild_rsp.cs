/*
 * Reads a result byte and then a role id. It removes that role's pending application, re-patches
 * the player's own guild info, then raises GuildAgree. The result byte must be read first to
 * advance nIndex to the role id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class deal_apply_guild_rsp : Packet
    {
        public deal_apply_guild_rsp(byte[] data) : base(ID.deal_apply_guild_rsp, data)
		{
			int nIndex = 0;
			
			byte result = Packet.ReadByte(data, ref nIndex);
			uint roleId = Packet.ReadUInt32(data, ref nIndex);
			
			GameSystem.Singleton<GuildSystem>.Current.RemoveApplyInfo((Cafe.Model.RoleID)roleId);

			GameSystem.Singleton<GuildSystem>.Current.PatchInfo(GameSystem.Singleton<GuildSystem>.Current.GetMyGuild());

			GameEvent.Notify(EventID.GuildAgree);
		}
    }
}
