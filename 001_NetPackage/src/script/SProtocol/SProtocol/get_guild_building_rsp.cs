/*
 * Decodes four consecutive 32-bit values into stone_cur_id, buff_cur_id, guard_cur_id and
 * magic_cur_id, in that order. Each field stays 0 until its read.
 */
namespace Cafe.NetPacket
{
    public class get_guild_building_rsp : Packet
    {
        public uint stone_cur_id = 0;
        public uint buff_cur_id = 0;
        public uint guard_cur_id = 0;
        public uint magic_cur_id = 0;
        public get_guild_building_rsp(byte[] data)
            : base(ID.get_guild_building_rsp, data)
		{
            NetStream stream = new NetStream(data);
            this.stone_cur_id = stream.ReadUInt32();
            this.buff_cur_id = stream.ReadUInt32();
            this.guard_cur_id = stream.ReadUInt32();
            this.magic_cur_id = stream.ReadUInt32();
        }
    }
}
