/*
 * Builds the get_guild_list_req request, whose body is the single uint start_rank passed in.
 */
namespace Cafe.NetPacket
{
    public class get_guild_list_req : RequestStream
    {
        public get_guild_list_req(uint start_rank) : base(ID.get_guild_list_req)
        {
            this.Write(start_rank);
        }
    }
}
