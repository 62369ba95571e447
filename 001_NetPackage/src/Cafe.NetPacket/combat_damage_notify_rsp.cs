/*
 * Parses a damage notice: skill id and delay time, then exactly four entries of unit id, damage
 * type and damage value.
 */
namespace Cafe.NetPacket
{
    public class combat_damage_notify_rsp : Packet
    {
        public struct Info
        {
            public uint unit_id;
            public uint damage_type;
            public uint damage_value;
        }

        public uint skill_id;
        public uint delay_time;
        /// <summary>
        /// info is null until the constructor allocates it, and always holds four entries after
        /// parsing.
        /// </summary>
        public Info[] info;

        public combat_damage_notify_rsp(byte[] data)
            : base(ID.combat_damage_notify_rsp, data)
        {
            NetStream stream = new NetStream(data);
            skill_id = stream.ReadUInt32();
            delay_time = stream.ReadUInt32();
            info = new Info[4];
            // Each initializer reads its three values in written order, keeping the stream aligned
            // entry by entry.
            for (int i = 0; i < info.Length; ++i)
                info[i] = new Info
                {
                    unit_id = stream.ReadUInt32(),
                    damage_type = stream.ReadUInt32(),
                    damage_value = stream.ReadUInt32(),
                };
        }
    }
}
