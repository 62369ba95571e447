/*
 * Decodes a unit id, a position sent as signed integers in hundredths, and a one-byte direction
 * converted by Utility.byte2yaw.
 */
using SLua;

namespace Cafe.NetPacket
{
    public class halt_to_move_rsp : Packet
    {
        public uint unitId { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public uint direction { get; set; }

        public halt_to_move_rsp(byte[] data) : base(ID.halt_to_move_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.unitId = stream.ReadUInt32();
            // Fixed point: a raw value of 1250 gives 12.5, and -75 gives -0.75.
            this.x = stream.ReadInt32() / 100.0f;
            this.y = stream.ReadInt32() / 100.0f;
            this.direction = Utility.byte2yaw(stream.ReadByte());
        }
    }
}
