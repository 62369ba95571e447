/*
 * Decodes two arrays of eight 32-bit values: all eight part_arr values first, then all eight
 * lv_arr values, rather than interleaved pairs.
 */
namespace Cafe.NetPacket
{
    public class get_wl_equip_part_enhance_lv_rsp : Packet
    {
        public uint[] part_arr = new uint[8];
        public uint[] lv_arr = new uint[8];
        
        public get_wl_equip_part_enhance_lv_rsp(byte[] data)
            : base(ID.get_wl_equip_part_enhance_lv_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.part_arr = stream.ReadUInt32Array(this.part_arr.Length);
            this.lv_arr = stream.ReadUInt32Array(this.lv_arr.Length);
        }
    }
}
