/*
 * Decodes exactly four magic entries. Each is two 32-bit values (magic_id, exp) followed by four
 * 16-bit *_damage_up values for body, arm, head and leg.
 */
namespace Cafe.NetPacket
{
    public class notify_magic_list : Packet
    {
		public Info[] magic_arr;

        public notify_magic_list(byte[] data)
            : base(ID.notify_magic_list, data)
        {
            NetStream stream = new NetStream(data);
            this.magic_arr = new Info[4];
            // Object initializer members are evaluated in textual order, so the order of the
            // assignments below is the wire order for each entry.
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
        }

        /// <summary>
        /// A value type, so magic_arr stores the entries inline; changing a local copy of an
        /// element does not change the array.
        /// </summary>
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
