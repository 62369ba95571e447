/*
 * Decodes a unit id, x and y sent as signed hundredths, and a yaw byte converted through
 * Utility.byte2yaw; the layout matches halt_to_move_rsp.
 */
using SLua;

namespace Cafe.NetPacket
{
    public class move_to_halt_rsp : Packet
    {
        public uint unitId { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public uint yaw { get; set; }

        public move_to_halt_rsp(byte[] data) : base(ID.move_to_halt_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.unitId = stream.ReadUInt32();
            // Example: a raw value of -300 becomes -3.0.
            this.x = stream.ReadInt32() / 100.0f;
            this.y = stream.ReadInt32() / 100.0f;
            this.yaw = Utility.byte2yaw(stream.ReadByte());
        }
    }
}
