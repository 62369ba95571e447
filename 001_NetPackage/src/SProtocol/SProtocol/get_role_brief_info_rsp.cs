/*
 * Decodes a role summary by reading fields in sequence from a NetStream over the payload: role id,
 * a one-byte online flag, offline time, a 32-byte UTF-8 name, then vip, occup, lv and fight_power.
 * The read order is the wire layout, so reordering these lines changes what each property
 * receives.
 */
namespace Cafe.NetPacket
{
    public class get_role_brief_info_rsp : Packet
    {
        public uint role_id { get; set; }
        public bool is_online { get; set; }
        public uint offline_time { get; set; }
        public string role_name { get; set; }
        public uint vip { get; set; }
        public uint occup { get; set; }
        public uint lv { get; set; }
        public uint fight_power { get; set; }

        public get_role_brief_info_rsp(byte[] data)
            : base(ID.get_role_brief_info_rsp, data)
        {
            NetStream stream = new NetStream(data);
            this.role_id = stream.ReadUInt32();
            // Any nonzero byte counts as online.
            this.is_online = stream.ReadByte() > 0;
            this.offline_time = stream.ReadUInt32();
            this.role_name = stream.ReadUTF8(32);
            this.vip = stream.ReadUInt32();
            this.occup = stream.ReadUInt32();
            this.lv = stream.ReadUInt32();
            this.fight_power = stream.ReadUInt32();
        }
    }
}
