/*
 * Parses an npc movement notice: the npc instance id, then x and y as integers in hundredths, so
 * -250 becomes -2.5.
 */
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_npc_next_point_rsp : Packet
    {
        public uint npc_ins_id;
        public float x;
        public float y;
        public notify_npc_next_point_rsp(byte[] data)
            : base(ID.notify_npc_next_point_rsp, data)
        {
            int offset = 0;
            npc_ins_id = Packet.ReadUInt32(data, ref offset);
            x = Packet.ReadInt32(data, ref offset) / 100f;
            y = Packet.ReadInt32(data, ref offset) / 100f;
        }
    }
}
