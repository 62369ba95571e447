/*
 * Parses a leave-sight notice: a type byte then a 32-bit id, the same opening as the enter-sight
 * notice.
 */
using Cafe.GameMessages;
using Cafe.Model;
using Cafe.GameEvents;
namespace Cafe.NetPacket
{
    public class notify_leave_sight_rsp : Packet
    {
        public uint sight_id;
        public uint sight_type;
        public notify_leave_sight_rsp(byte[] data)
            : base(ID.notify_leave_sight_rsp, data)
        {
            int offset = 0;
            sight_type = Packet.ReadByte(data, ref offset);
            sight_id = Packet.ReadUInt32(data, ref offset);
            // Only nonzero ids are logged.
            if (sight_id != 0)
            {
                Log.Debug("notify_leave_sight_rsp : {0}", sight_id);                
            }

        }
    }
}
