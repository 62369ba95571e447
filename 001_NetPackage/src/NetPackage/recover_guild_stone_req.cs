/*
 * Builds the recover_guild_stone_req request; nothing is written after the base constructor takes
 * its ID.
 */
namespace Cafe.NetPacket
{
    public class recover_guild_stone_req : RequestStream
    {
        public recover_guild_stone_req() : base(ID.recover_guild_stone_req)
        {
        }
    }
}
