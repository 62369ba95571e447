/*
 * Decodes fifteen entries, each a 32-bit part followed by a 64-bit instance_id, into
 * equip_item_arr. The preallocated length of 15 sets how many entries are read.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
    public class get_wl_on_equip_list_rsp : Packet
    {
        public Info[] equip_item_arr = new Info[15];

        public get_wl_on_equip_list_rsp(byte[] data)
            : base(ID.get_wl_on_equip_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            for (int i = 0; i < this.equip_item_arr.Length; ++i)
            {
                this.equip_item_arr[i] = new Info()
                {
                    part = stream.ReadUInt32(),
                    instance_id = stream.ReadUInt64(),
                };
            }
        }

        /// <summary>
        /// A class, so each element is a separate object created during decoding; the array starts
        /// out holding nulls.
        /// </summary>
        public class Info
        {
            public uint part;
            public ulong instance_id;
        }
    }
    
}
