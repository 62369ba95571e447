/*
 * Parses a notice that something entered sight: a type byte, an id, two positions scaled by 100,
 * and a yaw byte converted through Cafe.Utility.byte2yaw.
 */
using Cafe.GameMessages;
using Cafe.Model;
using Cafe.GameEvents;
namespace Cafe.NetPacket
{
    public class notify_enter_sight_rsp : Packet
    {
        public uint sight_type;
        public uint sight_id;
        public uint cate;
        public float x;
        public float y;
        public uint yaw;

        public notify_enter_sight_rsp(byte[] data)
            : base(ID.notify_enter_sight_rsp, data)
        {
            int offset = 0;
            // Uses Packet's static readers with one shared offset, passed by reference, instead of
            // NetStream.
            sight_type = Packet.ReadByte(data, ref offset);
            sight_id = Packet.ReadUInt32(data, ref offset);
            // Positions arrive as integers in hundredths, so 12345 becomes 123.45.
            x = Packet.ReadInt32(data, ref offset) / 100f;
            y = Packet.ReadInt32(data, ref offset) / 100f;
            yaw = Cafe.Utility.byte2yaw(Packet.ReadByte(data, ref offset));
            // Only nonzero ids are logged.
            if (sight_id != 0)
            {
                Log.Debug("notify_enter_sight_rsp : {0}", sight_id);
            }
        }
    }
}
