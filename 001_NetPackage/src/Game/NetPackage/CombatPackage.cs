/*
 * Encodes outgoing combat, skill-spell and RPC requests, and decodes the matching server messages
 * for attacks, damage notices, fatal triggers and damage details. Each C2S class writes its fields
 * into the RequestStream base in constructor order. Each S2C class wraps the received bytes in a
 * NetStream and reads the fields back one after another, so field order and counts are the wire
 * layout on both sides. Fixed-size id lists are truncated or zero-padded to BufSize before
 * sending, and positions travel as integers scaled by 100. The two attack replies keep most
 * decoded values in the base Packet's SetProperty store rather than in fields.
 */
using System;
using System.Linq;

using Cafe.Scripting;


namespace Cafe.NetPacket
{
    using Cafe.GameEvents;
    using System;
    using Cafe.Model;
    using Cafe.Data;



    /// <summary>
    /// Attack request with exactly one target slot. The layout is skill id, one byte of
    /// skill_param, BufSize target ids, direction, then scaled x and y.
    /// </summary>
    public class C2S_UNIT_ATTACK : RequestStream
    {
        /// <summary>
        /// Number of target slots always written; the receiving S2C_UNIT_ATTACK reads the same
        /// count of 1.
        /// </summary>
        public static readonly int BufSize = 1;

        public C2S_UNIT_ATTACK(uint skill_id, byte skill_param, uint[] target_id, uint direction, float x, float y)
            : base(NetPacket.ID.C2S_UNIT_ATTACK)
        {
            Write(skill_id);
            Write(skill_param);

            // Extra targets beyond BufSize are dropped and missing ones become zeros, so the
            // packet length never depends on the input. With BufSize 1, {7, 8} sends only 7 and an
            // empty array sends a single 0. A null array throws on Length.
            int count = Math.Min(target_id.Length, BufSize);
            for (int i = 0; i < count; i++) Write(target_id[i]);
            for (int i = count; i < BufSize; i++) Write((uint)0);

            // Direction goes through Utility.yaw2byte and is widened to a uint. The receiver reads
            // a uint and casts it back to byte before calling byte2yaw.
            Write((uint)Utility.yaw2byte(direction));
            // Coordinates are sent as hundredths truncated toward zero: x = 12.345 gives 1234,
            // which the receiver divides back to 12.34; x = -1.239 gives -123.
            Write((int)(100 * x));
            Write((int)(100 * y));
        }
    }

    /// <summary>
    /// Decoded attack message. Its properties are stored with SetProperty under their own names and
    /// read back through GetProperty conversions, while target_id is a plain field.
    /// </summary>
    public class S2C_UNIT_ATTACK : Packet
    {
        public uint from_id
        {
            get { return (uint)GetProperty("from_id").ToInt(); }
            private set { SetProperty("from_id", value); }
        }

        public uint skill_id
        {
            get { return (uint)GetProperty("skill_id").ToInt(); }
            set { SetProperty("skill_id", value); }
        }

        public uint skill_param
        {
            get { return GetProperty("skill_param").ToUInt(); }
            set { SetProperty("skill_param", value); }
        }

        /// <summary>
        /// Plain field outside the property store, filled with a one-element array by the
        /// constructor.
        /// </summary>
        public uint[] target_id;

        public uint direction
        {
            get { return (uint)GetProperty("direction").ToInt(); }
            private set { SetProperty("direction", value); }
        }

        public float x
        {
            get { return GetProperty("x").ToFloat(); }
            private set { SetProperty("x", value); }
        }

        public float y
        {
            get { return GetProperty("y").ToFloat(); }
            private set { SetProperty("y", value); }
        }

        public S2C_UNIT_ATTACK(byte[] data) : base(NetPacket.ID.S2C_UNIT_ATTACK, data)
        {
            // Reads must follow the sender's order exactly: from id, skill id, one byte of
            // skill_param, the target slots, the direction, then x and y. Moving any line shifts
            // every later field.
            NetStream ns = new NetStream(data);

            from_id = ns.ReadUInt32();
            skill_id = ns.ReadUInt32();
            skill_param = ns.ReadByte();
            target_id = ns.ReadUInt32Array(1);
            // The direction arrives as a uint, but only its low 8 bits survive the byte cast
            // before Utility.byte2yaw converts it.
            direction = Utility.byte2yaw((byte)ns.ReadUInt32());
            // Dividing by 100.0f reverses the sender's scaling, so a wire value of 1234 becomes
            // 12.34f.
            x = ns.ReadInt32() / 100.0f;
            y = ns.ReadInt32() / 100.0f;
        }
    }

    /// <summary>
    /// Same layout as C2S_UNIT_ATTACK but with 16 target slots, truncated or zero-padded the same
    /// way.
    /// </summary>
    public class C2S_UNIT_ATTACK16 : RequestStream
    {
        public static readonly int BufSize = 16;

        public C2S_UNIT_ATTACK16(uint skill_id, byte skill_param, uint[] target_id, uint direction, float x, float y)
            : base(NetPacket.ID.C2S_UNIT_ATTACK16)
        {
            Write(skill_id);
            Write(skill_param);

            // Three targets produce three ids followed by 13 zeros; more than 16 keeps only the
            // first 16.
            int count = Math.Min(target_id.Length, BufSize);
            for (int i = 0; i < count; i++) Write(target_id[i]);
            for (int i = count; i < BufSize; i++) Write((uint)0);

            Write((uint)Utility.yaw2byte(direction));
            Write((int)(100 * x));
            Write((int)(100 * y));
        }
    }

    public class S2C_UNIT_ATTACK16 : Packet
    {
        public uint from_id
        {
            get { return (uint)GetProperty("from_id").ToInt(); }
            private set { SetProperty("from_id", value); }
        }

        public uint skill_id
        {
            get { return (uint)GetProperty("skill_id").ToInt(); }
            set { SetProperty("skill_id", value); }
        }

        public uint skill_param
        {
            get { return GetProperty("skill_param").ToUInt(); }
            set { SetProperty("skill_param", value); }
        }

        public uint[] target_id;

        public uint direction
        {
            get { return (uint)GetProperty("direction").ToInt(); }
            private set { SetProperty("direction", value); }
        }

        public float x
        {
            get { return GetProperty("x").ToFloat(); }
            private set { SetProperty("x", value); }
        }

        public float y
        {
            get { return GetProperty("y").ToFloat(); }
            private set { SetProperty("y", value); }
        }

        /// <summary>
        /// Same read sequence as S2C_UNIT_ATTACK, except that it reads 16 target ids, matching
        /// C2S_UNIT_ATTACK16's BufSize.
        /// </summary>
        public S2C_UNIT_ATTACK16(byte[] data)
            : base(NetPacket.ID.S2C_UNIT_ATTACK16, data)
        {
            NetStream ns = new NetStream(data);

            from_id = ns.ReadUInt32();
            skill_id = ns.ReadUInt32();
            skill_param = ns.ReadByte();
            target_id = ns.ReadUInt32Array(16);
            direction = Utility.byte2yaw((byte)ns.ReadUInt32());
            x = ns.ReadInt32() / 100.0f;
            y = ns.ReadInt32() / 100.0f;
        }
    }

    /// <summary>
    /// Single damage notice read in this order: skill id, byte skill_param, delay_ms, target and
    /// source unit ids, and one packed damage value.
    /// </summary>
    public class S2C_COMBAT_DAMAGE_NTF : Packet
    {
        public uint skill_id;
        public byte skill_param;
        public uint delay_ms;
        public uint target_unit_id;
        public uint source_unit_id;
        public uint damage_part_type_value;

        public S2C_COMBAT_DAMAGE_NTF(byte[] data)
            : base(NetPacket.ID.S2C_COMBAT_DAMAGE_NTF, data)
        {
            NetStream ns = new NetStream(data);
            this.skill_id = ns.ReadUInt32();
            this.skill_param = ns.ReadByte();
            this.delay_ms = ns.ReadUInt32();
            this.target_unit_id = ns.ReadUInt32();
            this.source_unit_id = ns.ReadUInt32();
            this.damage_part_type_value = ns.ReadUInt32();
        }
    }

    /// <summary>
    /// Same fields as S2C_COMBAT_DAMAGE_NTF, except that the last field is an array of four uints
    /// instead of one.
    /// </summary>
    public class S2C_COMBAT_DAMAGE_NTF4 : Packet
    {
        public uint skill_id;
        public byte skill_param;
        public uint delay_ms;
        public uint target_unit_id;
        public uint source_unit_id;
        public uint[] damage_part_type_value;   // damage_part_type|value

        public S2C_COMBAT_DAMAGE_NTF4(byte[] data)
            : base(NetPacket.ID.S2C_COMBAT_DAMAGE_NTF4, data)
        {
            NetStream ns = new NetStream(data);
            this.skill_id = ns.ReadUInt32();
            this.skill_param = ns.ReadByte();
            this.delay_ms = ns.ReadUInt32();
            this.target_unit_id = ns.ReadUInt32();
            this.source_unit_id = ns.ReadUInt32();
            this.damage_part_type_value = ns.ReadUInt32Array(4);
        }
    }

    /// <summary>
    /// Decodes a single uint into target_id and nothing else.
    /// </summary>
    public class S2C_COMBAT_FATAL_TRIGGER : Packet
    {
        public uint target_id;

        public S2C_COMBAT_FATAL_TRIGGER(byte[] data) : base(NetPacket.ID.S2C_COMBAT_FATAL_TRIGGER, data)
        {
            NetStream ns = new NetStream(data);
            this.target_id = ns.ReadUInt32();
        }
    }
    public class S2C_DAMAGE_INFO : Packet
    {
        public uint time_now;
        public uint atk_id;
        public uint defer_id;
        public uint body_damage; //伤害值
        public uint atk_body_atk;
        public uint crit_coefficient;
        public uint body_def_coefficient;
        public uint atker_qi_coefficient;
        public uint crit_damage;//暴击值
        /// <summary>
        /// Reads nine uints in declaration order, from time_now through crit_damage; the field
        /// order here is the wire order.
        /// </summary>
        public S2C_DAMAGE_INFO(byte[] data) : base(NetPacket.ID.S2C_DAMAGE_INFO, data)
        {
            NetStream ns = new NetStream(data);
            time_now = ns.ReadUInt32();
            atk_id = ns.ReadUInt32();
            defer_id = ns.ReadUInt32();
            body_damage = ns.ReadUInt32();
            atk_body_atk = ns.ReadUInt32();
            crit_coefficient = ns.ReadUInt32();
            body_def_coefficient = ns.ReadUInt32();
            atker_qi_coefficient = ns.ReadUInt32();
            crit_damage = ns.ReadUInt32();
        }
    }

    /// <summary>
    /// Unlike C2S_UNIT_ATTACK, skill_param and direction are written as raw uints with no yaw2byte
    /// conversion; only x and y are scaled by 100.
    /// </summary>
    public class C2S_SKILL_SPELL : RequestStream
    {
        public C2S_SKILL_SPELL(uint target, uint skill_id, uint skill_param, uint spell_time, uint direction, float x, float y)
            : base(NetPacket.ID.C2S_SKILL_SPELL)
        {
            Write(target);
            Write(skill_id);
            Write(skill_param);
            Write(spell_time);
            Write(direction);
            Write((int)(100 * x));
            Write((int)(100 * y));
        }
    }

    public class S2C_SKILL_SPELL : Packet
    {
        public uint attcker;
        public uint target;
        public uint skill_id;
        public uint skill_param;
        public uint spell_time;
        public uint direction;
        public float x;
        public float y;

        /// <summary>
        /// Mirrors the request layout with the attacker id in front. Every field is a uint except x
        /// and y, which are read as signed ints and divided by 100.0f.
        /// </summary>
        public S2C_SKILL_SPELL(byte[] data)
            : base(NetPacket.ID.S2C_SKILL_SPELL, data)
        {
            NetStream ns = new NetStream(data);
            this.attcker = ns.ReadUInt32();
            this.target = ns.ReadUInt32();
            this.skill_id = ns.ReadUInt32();
            this.skill_param = ns.ReadUInt32();
            this.spell_time = ns.ReadUInt32();
            this.direction = ns.ReadUInt32();
            this.x = ns.ReadInt32() / 100.0f;
            this.y = ns.ReadInt32() / 100.0f;
        }
    }

    // RPC调用请求
    public class C2S_RPC : RequestStream
    {
        public static readonly int BufSize = 8;

        /// <summary>
        /// Sends the name with a length argument of 32, followed by exactly BufSize uint
        /// parameters, truncated or zero-padded.
        /// </summary>
        public C2S_RPC(string rpcName, uint[] paramList)
            : base(NetPacket.ID.C2S_RPC)
        {
            Write(rpcName, 32);

            // With BufSize 8, a three-element list sends three values and five zeros.
            int count = Math.Min(paramList.Length, BufSize);
            for (int i = 0; i < count; i++) Write(paramList[i]);
            for (int i = count; i < BufSize; i++) Write((uint)0);
        }
    }

    // RPC调用请求返回数据
    public class S2C_RPC : Packet
    {
        public static readonly int BufSize = 8;

        public string rpcName;
        /// <summary>
        /// The constructor replaces this initial array with its read, which returns BufSize values.
        /// </summary>
        public uint[] paramList = new uint[BufSize];

        public S2C_RPC(byte[] data)
            : base(NetPacket.ID.S2C_RPC, data)
        {
            NetStream ns = new NetStream(data);
            // The name is read with the same count of 32 that the request passes to Write,
            // followed by BufSize uints.
            rpcName = ns.ReadUTF8(32);
            paramList = ns.ReadUInt32Array(BufSize);
        }
    }
}
