/*
 * Turns raw byte payloads from the server into typed packet objects that also travel as game
 * events. Packet maps each packet ID to an event ID offset by 10000 and back. It also offers
 * static readers that pull fixed-size values from a byte array while advancing a shared offset.
 * Each subclass parses its own payload in its constructor, with those readers or with a NetStream,
 * reading fields in wire order. Some constructors also act on other systems as soon as they are
 * built.
 */
using System;
using System.Text;
using Cafe;

namespace Cafe.NetPacket
{
    public class Packet : GameEvent, IPacket
    {
        /// <summary>
        /// Reverses the constructor's offset: an event ID of 10123 yields packet ID 123.
        /// </summary>
        public ID PacketID { get { return (ID)(EventId - 10000); } }


        /// <summary>
        /// Registers the packet under event ID 10000 plus its packet ID, so packet 5 is raised as
        /// event 10005.
        /// </summary>
        protected Packet(ID id, byte[] data)
            : base((EventID)(10000 + (int)id), true)
        {
        }

        /// <summary>
        /// A packet is already a game event, so by default it hands back itself; subclasses can
        /// override this to give out a different event.
        /// </summary>
        public virtual GameEvent ConvertToEvent()
        {
            return this;
        }

        /// <summary>
        /// Each reader returns the value at startIndex and moves startIndex past it, so consecutive
        /// calls walk the array; ReadByte then ReadInt32 starting from 0 leaves startIndex at 5.
        /// </summary>
        public static byte ReadByte(byte[] data, ref int startIndex)
        {
            var retval = data[startIndex];
            ++startIndex;
            return retval;
        }

        public static int ReadInt32(byte[] data, ref int startIndex)
        {
            // BitConverter decodes in the machine's byte order and throws if fewer than four bytes
            // remain from startIndex.
            var retval = BitConverter.ToInt32(data, startIndex);
            startIndex += 4;
            return retval;
        }

        public static uint ReadUInt32(byte[] data, ref int startIndex)
        {
            var retval = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            return retval;
        }

        public static ulong ReadUInt64(byte[] data, ref int startIndex)
        {
            var retval = BitConverter.ToUInt64(data, startIndex);
            startIndex += 8;
            return retval;
        }

        /// <summary>
        /// Reads a fixed-width text field: all count bytes are decoded as UTF-8 and the text is cut
        /// at the first NUL, yet startIndex always advances by the full count; a 32-byte field
        /// holding "abc" and then zeros returns "abc" and moves the offset by 32.
        /// </summary>
        public static string ReadString(byte[] data, ref int startIndex, int count)
        {
            var utf8 = Encoding.UTF8.GetString(data, startIndex, count);
            var zeroIndex = utf8.IndexOf('\0', 0);
            var retval = zeroIndex >= 0 ? utf8.Substring(0, zeroIndex) : utf8;
            startIndex += count;
            return retval;
        }
    }


    /// <summary>
    /// 通知客户端技能效果命中目标
    /// </summary>
    #region packet
    public class affect_ntf : Packet
    {
        public uint atk_id;     //攻击者ID
        public uint target_id;  //目标对象的ID
        public int[] param = new int[5];        //攻击属性

        /// <summary>
        /// Reads the attacker ID, the target ID and then as many ints as param has slots (five);
        /// the order must match the server layout.
        /// </summary>
        public affect_ntf(byte[] data)
            : base(ID.affect_ntf, data)
        {
            var stream = new NetStream(data);
            atk_id = stream.ReadUInt32();     //攻击者ID
            target_id = stream.ReadUInt32();  //目标对象的ID
            param = stream.ReadInt32Array(param.Length);        //攻击属性
        }
    }

    public class apply_guild_rsp : Packet
    {
        public apply_guild_rsp(byte[] data)
            : base(ID.apply_guild_rsp, data)
        {
            int start = 0;
            // The guild ID is read from offset 0, and merely constructing this packet drops the
            // matching guild invite and raises GuildApply.
            uint guild_id = ReadUInt32(data, ref start);
            GameSystem.Singleton<GuildSystem>.Current.RemoveInviteGuild(guild_id);
            GameEvent.Notify(EventID.GuildApply);
        }
    }

    //竞技场准备战斗  国王进场前避免中途进入竞技场
    public class arena_combat_prepare_ntf : Packet
    {
        public arena_combat_prepare_ntf(byte[] data)
            : base(ID.arena_combat_prepare_ntf, data)
        {
        }
    }


    /// <summary>
    ///  竞技场冠军离开游戏时，关闭账号，以通知下一个人进入
    /// </summary>
    public class arena_closing_ntf : Packet
    {
        public byte if_win, win_cnt, win_steak_cnt;
        public arena_closing_ntf(byte[] data)
            : base(ID.arena_closing_ntf, data)
        {
            var stream = new NetStream(data);
            
            // The three values are single bytes read in this order, and are then written to the
            // debug log.
            if_win = stream.ReadByte();
            win_cnt = stream.ReadByte();
            win_steak_cnt = stream.ReadByte();
            Log.Debug("arena_closing_ntf if_win={0} win_cnt={1} win_steak_cnt={2}", new object[] { if_win, win_cnt, win_steak_cnt });
        }
    }

    /// <summary>
    ///  插入当前竞技者信息
    /// </summary>
    public class arena_cur_queue_fet_ntf : Packet
    {
        public ushort my_pos;    //玩家自己名次
        public ushort total_queue_cnt;    //竞技场队伍长度(总长)
        public uint[] queue_role_id = new uint[10];//玩家列表


        public arena_cur_queue_fet_ntf(byte[] data)
            : base(ID.arena_cur_queue_fet_ntf, data)
        {
            var stream = new NetStream(data);
            my_pos = stream.ReadUInt16();
            total_queue_cnt = stream.ReadUInt16();
            // The preset array length of ten decides how many role IDs follow the two ushort
            // counters.
            queue_role_id = stream.ReadUInt32Array(queue_role_id.Length);
            
        }
    }

    public class arena_cur_list_fet_rsp : Packet
    {
        public class Info
        {
            public byte rank;
            public byte win_cnt;
            public string role_name;
            public string guild_name;
        }
        public byte type;
        public byte is_last;
        public Info[] single_win_list_info = new Info[8];

        public arena_cur_list_fet_rsp(byte[] data)
            : base(ID.arena_cur_list_fet_rsp, data)
        {
            var stream = new NetStream(data);
            type = stream.ReadByte();
            is_last = stream.ReadByte();
            // The loop count comes from the array size, so exactly eight entries are parsed from
            // every packet.
            for(int i = 0; i < single_win_list_info.Length; ++i)
            {
                // Object initializers run in the order written, so each entry consumes its rank,
                // its win count and then two names of fixed width 32, in wire order.
                single_win_list_info[i] = 
                        new Info(){rank=stream.ReadByte(), 
                                    win_cnt = stream.ReadByte(), 
                                    role_name = stream.ReadUTF8(32),
                                    guild_name = stream.ReadUTF8(32),
                        };
            }
            
        }
    }

    public class arena_host_info_fet_rsp : Packet
    {
        public byte win_cnt;
        public byte win_streak;
        public string role_name;
        public string guild_name;

        public arena_host_info_fet_rsp(byte[] data)
            : base(ID.arena_host_info_fet_rsp, data)
        {
            var stream = new NetStream(data);
            win_cnt = stream.ReadByte();
            win_streak = stream.ReadByte();
            role_name = stream.ReadUTF8(32);
            guild_name = stream.ReadUTF8(32);
        }
    }

    #endregion
    
}
