/*
 * Builds the guild_donate_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class guild_donate_req : RequestStream
    {
        public guild_donate_req() : base(ID.guild_donate_req)
        {
        }
    }
}
