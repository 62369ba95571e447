/*
 * Decodes a guild detail reply from one NetStream in strict wire order. The layout is six unsigned
 * 32-bit values, two signed 32-bit positions, four more unsigned counters, four fixed-width UTF-8
 * strings, stone_in_level, and finally four attr_id values. Every field keeps its initializer
 * default until the constructor overwrites it.
 */
namespace Cafe.NetPacket
{
    public class get_guild_info_rsp : Packet
    {
        public uint guild_id = 0;
        public uint icon_id = 0;
        public uint chief_id = 0;
        public uint stone_id = 0;
        public uint stone_max_level = 0;
        public uint stone_cur_level = 0;
        public int pos_x = 0;
        public int pos_y = 0;
        public uint cur_hp = 0;
        public uint cur_member_cnt = 0;
        public uint cur_shengwang = 0;
        public uint cur_money = 0;
        public string guild_name;
        public string chief_name;
        public string guild_announce;
        public string guild_manifesto;
        public uint stone_in_level = 0;
        public uint[] attr_id = new uint[4];

        public get_guild_info_rsp(byte[] data)
            : base(ID.get_guild_info_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.guild_id = stream.ReadUInt32();
            this.icon_id = stream.ReadUInt32();
            this.chief_id = stream.ReadUInt32();
            this.stone_id = stream.ReadUInt32();
            this.stone_max_level = stream.ReadUInt32();
            this.stone_cur_level = stream.ReadUInt32();
            // pos_x and pos_y are the only signed reads, so negative coordinates survive decoding.
            this.pos_x = stream.ReadInt32();
            this.pos_y = stream.ReadInt32();
            this.cur_hp = stream.ReadUInt32();
            this.cur_member_cnt = stream.ReadUInt32();
            this.cur_shengwang = stream.ReadUInt32();
            this.cur_money = stream.ReadUInt32();
            // String widths are 32, 32, 128 and 128; changing any width shifts where
            // stone_in_level and attr_id are read from.
            this.guild_name = stream.ReadUTF8(32);
            this.chief_name = stream.ReadUTF8(32);
            this.guild_announce = stream.ReadUTF8(128);
            this.guild_manifesto = stream.ReadUTF8(128);
            this.stone_in_level = stream.ReadUInt32();
            // The preallocated length of 4 sets how many values are read, and the returned array
            // replaces the preallocated one.
            this.attr_id = stream.ReadUInt32Array(this.attr_id.Length);
        }
    }
}
