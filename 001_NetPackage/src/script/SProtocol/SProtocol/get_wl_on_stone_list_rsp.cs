/*
 * Decodes six entries, each a 32-bit part followed by three 32-bit stone ids read as one array.
 */
namespace Cafe.NetPacket
{
    public class get_wl_on_stone_list_rsp : Packet
    {
        public Info[] stone_info_arr = new Info[6];

        public get_wl_on_stone_list_rsp(byte[] data)
            : base(ID.get_wl_on_stone_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            for (int i = 0; i < this.stone_info_arr.Length; ++i)
            {
                this.stone_info_arr[i] = new Info()
                {
                    part = stream.ReadUInt32(),
                    stone_id_arr = stream.ReadUInt32Array(3),
                };
            }
        }

        public class Info
        {
            public uint part;
            /// <summary>
            /// This three-element default is replaced by the array returned from ReadUInt32Array(3)
            /// during decoding.
            /// </summary>
            public uint[] stone_id_arr = new uint[3];
        }
    }
}
