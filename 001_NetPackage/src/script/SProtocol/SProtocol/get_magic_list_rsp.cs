/*
 * Decodes eight magic entries with the same per-entry layout as notify_magic_list (two 32-bit
 * values and four 16-bit *_damage_up values), then a trailing is_last byte.
 */
namespace Cafe.NetPacket
{
    public class get_magic_list_rsp : Packet
    {
		public Info[] magic_arr;
		public byte is_last = 0;

        public get_magic_list_rsp(byte[] data)
            : base(ID.get_magic_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            // Eight entries here versus four in notify_magic_list; this allocation fixes the count
            // and the loop reads exactly that many.
            this.magic_arr = new Info[8];
            for (int i = 0; i < this.magic_arr.Length; i++)
                this.magic_arr[i] = new Info()
                {
                    magic_id = stream.ReadUInt32(),
                    exp = stream.ReadUInt32(),
                    body_damage_up = stream.ReadUInt16(),
                    arm_damage_up = stream.ReadUInt16(),
                    head_damage_up = stream.ReadUInt16(),
                    leg_damage_up = stream.ReadUInt16(),
                };
            // is_last comes after the entries, so it must be read last.
            this.is_last = stream.ReadByte();
        }

        public struct Info
        {
            public uint magic_id;
            public uint exp;
            public ushort body_damage_up;
            public ushort arm_damage_up;
            public ushort head_damage_up;
            public ushort leg_damage_up;
        }
    }
}
