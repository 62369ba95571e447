/*
 * Builds the hit_npc_req request by writing npc_ins_id and then skill_id, both as uint.
 */
namespace Cafe.NetPacket
{
    public class hit_npc_req : RequestStream
    {
        public hit_npc_req(uint npc_ins_id, uint skill_id) : base(ID.hit_npc_req)
        {
            this.Write(npc_ins_id);
            this.Write(skill_id);
        }
    }
}
