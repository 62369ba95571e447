/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
using SLua;
namespace Cafe.NetPacket
{
    public class hit_npc_rsp : Packet
    {
        public hit_npc_rsp(byte[] data) : base(ID.hit_npc_rsp, data)
        {
        }
    }
}
