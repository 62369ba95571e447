/*
 * Parses a guild summary notice: a 32-length name, then thirteen 32-bit values read in the order
 * the fields are declared.
 */
namespace Cafe.NetPacket
{
    public class notify_guild_brief_rsp : Packet
    {
        public string guild_name;
        public uint icon_id;
        public uint chief_id;
        public uint stone_ins_id;
        public int pos_x;
        public int pos_y;
        public uint stone_max_level;
        public uint stone_cur_level;
        public uint cur_shengwang;
        public uint cur_money;
        public uint buff_level;
        public uint guard_level;
        public uint magic_level;
        public uint stone_in_level;

        public notify_guild_brief_rsp(byte[] data)
            : base(ID.notify_guild_brief_rsp,data)
        {
            NetStream stream = new NetStream(data);
            guild_name = stream.ReadUTF8(32);
            icon_id = stream.ReadUInt32();
            chief_id = stream.ReadUInt32();
            stone_ins_id = stream.ReadUInt32();
            // pos_x and pos_y are signed and kept as raw integers. The sight and npc notices, by
            // contrast, divide positions by 100.
            pos_x = stream.ReadInt32();
            pos_y = stream.ReadInt32();
            stone_max_level = stream.ReadUInt32();
            stone_cur_level = stream.ReadUInt32();
            cur_shengwang = stream.ReadUInt32();
            cur_money = stream.ReadUInt32();
            buff_level = stream.ReadUInt32();
            guard_level = stream.ReadUInt32();
            magic_level = stream.ReadUInt32();
            stone_in_level = stream.ReadUInt32();
        }
    }
}
