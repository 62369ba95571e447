/*
 * Decodes a fixed block of four role display entries into items. Each entry's fields are read in
 * order with the static Packet readers, which advance one shared offset through the payload. Each
 * entry is two 32-byte strings and nine 32-bit values.
 */
namespace Cafe.NetPacket
{
    public class get_role_show_list_rsp : Packet
    {
        public Info[] items;

        public get_role_show_list_rsp(byte[] data) : base(ID.get_role_show_list_rsp, data)
        {
            int offset = 0;
            // The loop reads exactly this many entries, so the count must match the sender's
            // layout.
            int ROLE_SHOW_NUM = 4;
            this.items = new Info[ROLE_SHOW_NUM];

            for (int i = 0; i < ROLE_SHOW_NUM; ++i)
            {
				Info item = new Info();
				// offset is passed by ref, so each read continues where the previous one stopped,
				// and the line order here is the wire order.
				item.show_role_id = Packet.ReadUInt32(data, ref offset);
				item.role_name = Packet.ReadString(data, ref offset, 32);
                item.guild_id = Packet.ReadUInt32(data, ref offset);
                item.guild_name = Packet.ReadString(data, ref offset, 32);
                item.vip = Packet.ReadUInt32(data, ref offset);
				item.occup = Packet.ReadUInt32(data, ref offset);
				item.lv = Packet.ReadUInt32(data, ref offset);
				item.fight_power = Packet.ReadUInt32(data, ref offset);
                item.title_id = Packet.ReadUInt32(data, ref offset);
                item.magic_id = Packet.ReadUInt32(data, ref offset);
                item.hp_max = Packet.ReadUInt32(data, ref offset);

				this.items[i] = item;
			}
		}

        /// <summary>
        /// Plain holder for one decoded entry; its fields are listed in the same order they are
        /// read.
        /// </summary>
        public class Info
        {
            public uint show_role_id;
            public string role_name;
            public uint guild_id;
            public string guild_name;
            public uint vip;
            public uint occup;
            public uint lv;
            public uint fight_power;
            public uint title_id;
            public uint magic_id;
            public uint hp_max;
        }
    }
}
