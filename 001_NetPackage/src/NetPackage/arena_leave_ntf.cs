/*
 * Parses the arena_leave_ntf server packet from a uint unit_id followed by signed int x and y,
 * read in that order. Signed reads keep negative coordinates intact.
 */
namespace Cafe.NetPacket
{
    public class arena_leave_ntf : Packet
    {
        public uint unit_id;

        public int x;

        public int y;

        public arena_leave_ntf(byte[] data) : base(ID.arena_leave_ntf, data)
        {
            NetStream reader = new NetStream(data);
            this.unit_id = reader.ReadUInt32();
            this.x = reader.ReadInt32();
            this.y = reader.ReadInt32();
        }
    }
}
