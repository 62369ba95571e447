/*
 * Builds the get_guild_member_list_req request; nothing is written after the base constructor
 * takes its ID.
 */
namespace Cafe.NetPacket
{
    public class get_guild_member_list_req : RequestStream
    {
        public get_guild_member_list_req() : base(ID.get_guild_member_list_req)
        {
        }
    }
}
