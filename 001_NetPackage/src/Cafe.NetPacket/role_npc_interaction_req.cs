/*
 * Builds the interaction request carrying one UInt32 npc instance id, 16 bytes long.
 */
using System;

namespace Cafe.NetPacket
{
    //隶属交互
    public class role_npc_interaction_req : RequestStream
    {
        public role_npc_interaction_req(UInt32 npc_ins_id)
            : base(ID.role_npc_interaction_req)
        {
            this.Write(npc_ins_id);
        }
    }
}
