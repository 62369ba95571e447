/*
 * Builds the enemy_cleard_req request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class enemy_cleard_req : RequestStream
    {
        public enemy_cleard_req() : base(ID.enemy_cleard_req)
        {
        }
    }
}
