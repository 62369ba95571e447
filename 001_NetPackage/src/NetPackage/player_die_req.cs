/*
 * Builds the player_die_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class player_die_req : RequestStream
    {
        public player_die_req() : base(ID.player_die_req)
        {
        }
    }
}
