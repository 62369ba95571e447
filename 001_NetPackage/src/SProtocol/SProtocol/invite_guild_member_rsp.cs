/*
 * Reads nothing from the payload; constructing it only raises the GuildInvite event.
 */
namespace Cafe.NetPacket
{
    public class invite_guild_member_rsp : Packet
    {
        public invite_guild_member_rsp(byte[] data)
            : base(ID.invite_guild_member_rsp, data)
        {
            GameEvent.Notify(EventID.GuildInvite);
        }
    }
}
