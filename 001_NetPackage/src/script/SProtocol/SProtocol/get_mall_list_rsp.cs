/*
 * Decodes one page of the mall list: an is_last byte first, then exactly twenty entries of ten
 * 32-bit values each, filled in read order into item_arr. The page size comes from the
 * preallocated item_arr length.
 */
namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for mall: ID.get_mall_list_rsp.
    /// </summary>
    // get_mall_list_rsp
    public class get_mall_list_rsp : Packet
    {
        public Info[] item_arr = new Info[20];
        public byte is_last = 0; //!< 0在中间出现, 1已是最后一个

        public get_mall_list_rsp(byte[] data) : base(ID.get_mall_list_rsp, data)
        {
            NetStream stream = new NetStream(data);

            // The flag precedes the entries on the wire, so it is read before the loop.
            this.is_last = stream.ReadByte();
            for (var i = 0; i < this.item_arr.Length; ++i)
            {
                Info info = new Info();
                // Ten consecutive reads per entry. For example, swapping the goods_cnt and
                // price_type lines would store each value in the other field.
                info.mall_id = stream.ReadUInt32();
                info.goods_id = stream.ReadUInt32();
                info.goods_cnt = stream.ReadUInt32();
                info.price_type = stream.ReadUInt32();
                info.price_value = stream.ReadUInt32();
                info.sign_0 = stream.ReadUInt32();
                info.sign_1 = stream.ReadUInt32();
                info.limit_type = stream.ReadUInt32();
                info.limit_cnt = stream.ReadUInt32();
                info.limit_bougth_cnt = stream.ReadUInt32();
                this.item_arr[i] = info;
            }

        }

        /// <summary>
        /// Holder for one mall entry; its fields are listed in the same order they are read.
        /// </summary>
        public class Info
        {
            public uint mall_id;
            public uint goods_id;
            public uint goods_cnt;
            public uint price_type;
            public uint price_value;
            public uint sign_0;
            public uint sign_1;
            public uint limit_type;
            public uint limit_cnt;
            public uint limit_bougth_cnt;
        }
    }
}
