/*
 * Builds the disband_guild_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class disband_guild_req : RequestStream
    {
        public disband_guild_req() : base(ID.disband_guild_req)
        {
        }
    }
}
