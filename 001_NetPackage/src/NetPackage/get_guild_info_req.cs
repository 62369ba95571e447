/*
 * Builds the get_guild_info_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class get_guild_info_req : RequestStream
    {
        public get_guild_info_req() : base(ID.get_guild_info_req)
        {
        }
    }
}
