/*
 * Encodes requests to drag up to four units, fetch another role's equipment, and fetch avatars for
 * one or four units. It decodes the drag notice, the role equipment info and the avatar notices.
 * The four-slot requests truncate or zero-pad their id lists so the body size is fixed. Replies
 * read fixed record counts from a NetStream, taken from array sizes set at declaration, and the
 * avatar notices fill struct elements in place inside their arrays.
 */
using System;
using System.Linq;


namespace Cafe.NetPacket
{
    public class C2S_UNIT_DRAG4 : RequestStream
    {
        /// <summary>
        /// Exactly four ids are always written.
        /// </summary>
        public static readonly int BufSize = 4;

        public C2S_UNIT_DRAG4(uint[] other_role_id)
            : base(NetPacket.ID.C2S_UNIT_DRAG4)
        {
            // Two ids send those two ids followed by two zeros, six ids keep only the first four,
            // and a null array throws on Length.
            int count = Math.Min(other_role_id.Length, BufSize);
            for (int i = 0; i < count; i++) Write(other_role_id[i]);
            for (int i = count; i < BufSize; i++) Write((uint)0);
        }
    }

    public class S2C_UNIT_DRAG_NTF : Packet
    {
        public uint buff_id;
        public uint control_unit_id;
        public uint be_control_unit_id;
        public byte is_on;

        /// <summary>
        /// Reads three uints, then is_on as a single byte.
        /// </summary>
        public S2C_UNIT_DRAG_NTF(byte[] data)
            : base(NetPacket.ID.S2C_UNIT_DRAG_NTF, data)
        {
            NetStream ns = new NetStream(data);
            
            this.buff_id = ns.ReadUInt32();
            this.control_unit_id = ns.ReadUInt32();
            this.be_control_unit_id = ns.ReadUInt32();
            this.is_on = ns.ReadByte();
        }
    }


    public class C2S_OTHER_ROLE_INFO_FET : RequestStream
    {
        public C2S_OTHER_ROLE_INFO_FET(uint other_role_id)
            : base(NetPacket.ID.C2S_OTHER_ROLE_INFO_FET)
        {
            Write(other_role_id);
        }
    }

    /// <summary>
    /// Another role's equipment: the role id, six equipment records, then fashion and hair style
    /// ids after the last record.
    /// </summary>
    public class S2C_OTHER_ROLE_INFO : Packet
    {
        public class Info
        {
            public uint part;       //身体部位
            public ulong equip_instance_id;
            public uint equip_proto_id;
            public uint enhance_level;  //精炼等级
            public uint[] stone_id_arr = new uint[3];//镶嵌的石头
        }

        public uint other_role_id;
        public Info[] equip_info_arr = new Info[6];
        /// <summary>
        /// 时装信息
        /// </summary>
        public uint fashion_id;
        /// <summary>
        /// 发型信息
        /// </summary>
        public uint hair_style_id;

	    

        public S2C_OTHER_ROLE_INFO(byte[] data)
            : base(NetPacket.ID.S2C_OTHER_ROLE_INFO, data)
        {
            NetStream ns = new NetStream(data);

            this.other_role_id = ns.ReadUInt32();
            for (int i = 0; i < this.equip_info_arr.Length; i++)
            {
                Info info = new Info();
                info.part = ns.ReadUInt32();
                // The instance id is a 64-bit read between two 32-bit ones; reading it as UInt32
                // would shift every later field.
                info.equip_instance_id = ns.ReadUInt64();
                info.equip_proto_id = ns.ReadUInt32();
                info.enhance_level = ns.ReadUInt32();
                // Three stone ids per record, with the count taken from the initializer; each
                // record reads one ulong and six uints.
                info.stone_id_arr = ns.ReadUInt32Array(info.stone_id_arr.Length);

                this.equip_info_arr[i] = info;
            }
            // These two follow all six equipment records, so they depend on the loop reading
            // exactly six.
            fashion_id = ns.ReadUInt32();
            hair_style_id = ns.ReadUInt32();
        }
    }

    /// <summary>
    /// Single-unit avatar request; C2S_ROLE_AVATAR_FET4 is the four-slot version.
    /// </summary>
    public class C2S_ROLE_AVATAR_FET : RequestStream
    {
        public C2S_ROLE_AVATAR_FET(uint unit_id)
            : base(NetPacket.ID.C2S_ROLE_AVATAR_FET)
        {
            Write(unit_id);
        }
    }

    public class C2S_ROLE_AVATAR_FET4 : RequestStream
    {
        public static readonly int BufSize = 4;

        public C2S_ROLE_AVATAR_FET4(uint[] unit_id)
            : base(NetPacket.ID.C2S_ROLE_AVATAR_FET4)
        {
            int count = Math.Min(unit_id.Length, BufSize);
            for (int i = 0; i < count; i++) Write(unit_id[i]);
            for (int i = count; i < BufSize; i++) Write((uint)0);
        }
    }

    public class S2C_ROLE_AVATAR_NTF : Packet
    {
        public struct avatar
        {
            public uint unit_id;
            public byte sex;
            public byte hp_percent;
            public byte qi_percent; 
            public uint head;
            public uint body;
            public uint weapon;
            public uint fashion_head;//时装
            public uint fashion_body;//时装
            public uint mask_word;//时装
        }

        /// <summary>
        /// One element, so the constructor decodes exactly one avatar record.
        /// </summary>
        public avatar[] avatars = new avatar[1];

        public S2C_ROLE_AVATAR_NTF(byte[] data)
            : base(NetPacket.ID.S2C_ROLE_AVATAR_NTF, data)
        {
            NetStream ns = new NetStream(data);
            for (int i = 0; i < this.avatars.Length; i++)
            {
                // avatars[i] is an array element, so assigning its fields writes straight into the
                // stored struct. Copying it to a local first would change only the copy.
                this.avatars[i].unit_id = ns.ReadUInt32();
                // sex and the two percent fields are single bytes, read between unit_id and six
                // uint fields.
                this.avatars[i].sex = ns.ReadByte();
                this.avatars[i].hp_percent = ns.ReadByte();
                this.avatars[i].qi_percent = ns.ReadByte();
                this.avatars[i].head = ns.ReadUInt32();
                this.avatars[i].body = ns.ReadUInt32();
                this.avatars[i].weapon = ns.ReadUInt32();
                this.avatars[i].fashion_head = ns.ReadUInt32();
                this.avatars[i].fashion_body = ns.ReadUInt32();
                this.avatars[i].mask_word = ns.ReadUInt32();
            }
        }
    }

    public class S2C_ROLE_AVATAR_NTF4 : Packet
    {
        public struct avatar
        {
            public uint unit_id;
            public byte sex;
            public byte hp_percent;
            public byte qi_percent;
            public uint head;
            public uint body;
            public uint weapon;
            public uint fashion_head;//时装
            public uint fashion_body;//时装
            public uint mask_word;//时装
        }

        /// <summary>
        /// Four elements, so this notice decodes four avatar records in a row, each with the same
        /// layout as in S2C_ROLE_AVATAR_NTF.
        /// </summary>
        public avatar[] avatars = new avatar[4];

        public S2C_ROLE_AVATAR_NTF4(byte[] data)
            : base(NetPacket.ID.S2C_ROLE_AVATAR_NTF4, data)
        {
            NetStream ns = new NetStream(data);
            for (int i = 0; i < this.avatars.Length; i++)
            {
                this.avatars[i].unit_id = ns.ReadUInt32();
                this.avatars[i].sex = ns.ReadByte();
                this.avatars[i].hp_percent = ns.ReadByte();
                this.avatars[i].qi_percent = ns.ReadByte();
                this.avatars[i].head = ns.ReadUInt32();
                this.avatars[i].body = ns.ReadUInt32();
                this.avatars[i].weapon = ns.ReadUInt32();
                this.avatars[i].fashion_head = ns.ReadUInt32();
                this.avatars[i].fashion_body = ns.ReadUInt32();
                this.avatars[i].mask_word = ns.ReadUInt32();
            }
        }
    }
}
