/*
 * Decodes a page of exactly ten guild summaries followed by a trailing is_last byte. Each summary
 * is nine 32-bit values and three UTF-8 strings of 32, 32 and 128 bytes, read in the initializer's
 * textual order.
 */
namespace Cafe.NetPacket
{
    public class get_guild_list_rsp : Packet
    {
        public byte is_last = 0;
        public Info[] infos = new Info[10];

        public get_guild_list_rsp(byte[] data)
            : base(ID.get_guild_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            // The loop bound is the preallocated infos length, so resizing that array changes how
            // many summaries are read.
            for (int i = 0; i < this.infos.Length; ++i)
            {
                Info info = new Info()
                {
                    guild_id = stream.ReadUInt32(),
                    icon_id = stream.ReadUInt32(),
                    chief_id = stream.ReadUInt32(),
                    stone_max_level = stream.ReadUInt32(),
                    stone_cur_level = stream.ReadUInt32(),
                    cur_member_cnt = stream.ReadUInt32(),
                    cur_shengwang = stream.ReadUInt32(),
                    cur_money = stream.ReadUInt32(),
                    stone_id = stream.ReadUInt32(),
                    guild_name = stream.ReadUTF8(32),
                    chief_name = stream.ReadUTF8(32),
                    guild_announce = stream.ReadUTF8(128),
                };
                this.infos[i] = info;
            }
            // get_mall_list_rsp and get_wl_equip_list_rsp read is_last before their entries; this
            // reply carries it after all ten, so this read must stay last.
            this.is_last = stream.ReadByte();
        }

        /// <summary>
        /// Per-guild holder whose field order matches the read order in the constructor.
        /// </summary>
        public class Info
        {
            public uint guild_id;
            public uint icon_id;
            public uint chief_id;
            public uint stone_max_level;
            public uint stone_cur_level;
            public uint cur_member_cnt;
            public uint cur_shengwang;
            public uint cur_money;
            public uint stone_id;
            public string guild_name;
            public string chief_name;
            public string guild_announce;
        }
    }
}
