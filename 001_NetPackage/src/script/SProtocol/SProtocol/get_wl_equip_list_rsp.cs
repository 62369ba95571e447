/*
 * Decodes an is_last byte and then eight equipment entries, each a 32-bit equip_id followed by a
 * 64-bit instance_id.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
    public class get_wl_equip_list_rsp : Packet
    {
        public byte is_last = 0;
        public Info[] equip_arr = new Info[8];

        public get_wl_equip_list_rsp(byte[] data)
            : base(ID.get_wl_equip_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.is_last = stream.ReadByte();
            // The count comes from the preallocated equip_arr length.
            for (int i = 0; i < this.equip_arr.Length; ++i)
            {
                this.equip_arr[i] = new Info()
                {
                    equip_id = stream.ReadUInt32(),
                    instance_id = stream.ReadUInt64(),
                };
            }
        }

        /// <summary>
        /// Value type, so every slot in equip_arr starts with both ids zero before decoding.
        /// </summary>
        public struct Info
        {
            public uint equip_id;
            public ulong instance_id;
        }
    }
}
