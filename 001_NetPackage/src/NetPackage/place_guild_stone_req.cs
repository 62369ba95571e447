/*
 * Builds the place_guild_stone_req request by writing pos_x and then pos_y as signed ints.
 */
namespace Cafe.NetPacket
{
    public class place_guild_stone_req : RequestStream
    {
        public place_guild_stone_req(int pos_x, int pos_y) : base(ID.place_guild_stone_req)
        {
            this.Write(pos_x);
            this.Write(pos_y);
        }
    }
}
