/*
 * Builds the player_give_up_req request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class player_give_up_req : RequestStream
    {
        public player_give_up_req() : base(ID.player_give_up_req)
        {
        }
    }
}
