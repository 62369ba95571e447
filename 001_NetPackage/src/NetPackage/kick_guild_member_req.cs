/*
 * Builds the kick_guild_member_req request, whose body is the single uint member_id passed in.
 */
namespace Cafe.NetPacket
{
    public class kick_guild_member_req : RequestStream
    {
        public kick_guild_member_req(uint member_id) : base(ID.kick_guild_member_req)
        {
            this.Write(member_id);
        }
    }
}
