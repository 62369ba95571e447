/*
 * Builds the quit_guild_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class quit_guild_req : RequestStream
    {
        public quit_guild_req() : base(ID.quit_guild_req)
        {
        }
    }
}
