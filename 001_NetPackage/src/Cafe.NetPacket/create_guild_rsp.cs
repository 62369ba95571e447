/*
 * Reads the new guild id as a uint from offset 0 and stores it as the player's GuildId attribute.
 * It then raises GuildCreate, so listeners see the updated attribute.
 */
using Led.NetMessage;

using Cafe.GameEvents;

namespace Cafe.NetPacket
{
	public class create_guild_rsp : Packet
    {
        public create_guild_rsp(byte[] data) : base(ID.create_guild_rsp, data)
		{
			int nIndex = 0;
			
			uint guildId = Packet.ReadUInt32(data, ref nIndex);
            RoleSystem.Myself().SetAttribute(Cafe.Model.AttrID.GuildId, guildId);
            GameEvent.Notify(EventID.GuildCreate);
		}
    }
}
