/*
 * Builds the pickup_loot_req request. It logs npc_unit_id at debug level and then writes that id
 * as the only uint in the body.
 */
namespace Cafe.NetPacket
{
    public class pickup_loot_req : RequestStream
    {
        public pickup_loot_req(uint npc_unit_id) : base(ID.pickup_loot_req)
        {
            Log.Debug("loot {0}", new object[]
            {
                npc_unit_id
            });
            this.Write(npc_unit_id);
        }
    }
}
