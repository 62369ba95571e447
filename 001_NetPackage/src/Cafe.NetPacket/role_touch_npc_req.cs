/*
 * Builds the touch request carrying one UInt32 NpcUnitId after the header.
 */
using System;

namespace Cafe.NetPacket
{
    public class role_touch_npc_req:RequestStream
    {
        public role_touch_npc_req(UInt32 NpcUnitId)
            : base(ID.role_touch_npc_req)
        {
            this.Write(NpcUnitId);
        }    
    }
}
