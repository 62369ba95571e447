/*
 * Builds a decompose request with a fixed block of ten 64-bit equipment ids and parses a reply of
 * exactly ten id/count pairs.
 */
using System;
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class decompose_wl_equip_req : RequestStream
    {
        public decompose_wl_equip_req(UInt64[] equip_id_arr)
            : base(ID.decompose_wl_equip_req)
        {
            // The request always holds ten ids. With 3 ids given, 3 are written and 7 zero ids pad
            // the rest; with 12, only the first 10 are sent.
            const int target_cnt = 10;
            var count = Math.Min(target_cnt, equip_id_arr.Length);
            for (var i = 0; i < count; ++i)
            {
                Write(equip_id_arr[i]);
            }
            for (var i = count; i < target_cnt; ++i)
            {
                // The cast keeps each padding entry at the 64-bit width of an id.
                Write((UInt64)0);
            }

            // Building the request also clears EquipDecomposeSystem's products, so constructing
            // one has an effect beyond the buffer.
            EquipDecomposeSystem.ClearProducts();
        }
    }

    public class decompose_wl_equip_rsp : Packet
    {
        public class Info
        {
            public uint id;
            public uint count;
        }

        public Info[] add_arr = new Info[10];

        public decompose_wl_equip_rsp(byte[] data)
            : base(ID.decompose_wl_equip_rsp, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < add_arr.Length; ++i)
            {
                add_arr[i] = new Info
                {
                    id = stream.ReadUInt32(),
                    count = stream.ReadUInt32()
                };
            }
        }
    }
}
