/*
 * Builds the promote_guild_building_lv_req request, whose body is the single uint building_type
 * passed in.
 */
namespace Cafe.NetPacket
{
    public class promote_guild_building_lv_req : RequestStream
    {
        public promote_guild_building_lv_req(uint building_type) : base(ID.promote_guild_building_lv_req)
        {
            this.Write(building_type);
        }
    }
}
