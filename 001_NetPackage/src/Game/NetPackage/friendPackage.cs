/*
 * Requests the friend list, searches roles by name, and decodes friend list pages, added-friend
 * notices and search results. List pages and add notices share one layout: a one-byte is_last,
 * then records of four uints, a name read with count 32 and an icon read with count 128. Search
 * results hold 20 records of id, provider, name and icon, with the provider read as a raw uint and
 * cast to an enum.
 */
namespace Cafe.NetPacket
{
    public class C2S_FRIEND_LIST_FET : RequestStream
    {
        public C2S_FRIEND_LIST_FET()
            : base(NetPacket.ID.C2S_FRIEND_LIST_FET) { }
    }

    public class S2C_FRIEND_LIST : Packet
    {
        public struct Friend
        {
            public uint role_id;        //角色ID
            public uint honor;          //角色目前普通竞技天梯积分
            public uint badge_id;       //角色目前普通竞技天梯徽章
            public uint state;          //角色在线状态（0:在线 1:离线）
            public string role_name;    //角色名字
            public string icon;         //玩家头像（http请求头像）
        }

        public byte is_last;            //是否最后一个数据包
        /// <summary>
        /// Eight records per packet; the loop count comes from this length.
        /// </summary>
        public Friend[] friends = new Friend[8];

        public S2C_FRIEND_LIST(byte[] data)
            : base(NetPacket.ID.S2C_FRIEND_LIST, data)
        {
            NetStream ns = new NetStream(data);

            this.is_last = ns.ReadByte();
            for (int i = 0; i < this.friends.Length; i++)
            {
                // Object initializer members run in written order, so these lines are the wire
                // order; swapping role_name and icon would swap the 32 and 128 reads.
                this.friends[i] = new Friend()
                {
                    role_id = ns.ReadUInt32(),
                    honor = ns.ReadUInt32(),
                    badge_id = ns.ReadUInt32(),
                    state = ns.ReadUInt32(),
                    role_name = ns.ReadUTF8(32),
                    icon = ns.ReadUTF8(128)
                };
            }
        }
    }

    public class S2C_FRIEND_ADD_NTF : Packet
    {
        public struct Friend
        {
            public uint role_id;        //角色ID
            public uint honor;          //角色目前普通竞技天梯积分
            public uint badge_id;       //角色目前普通竞技天梯徽章
            public uint state;          //角色在线状态（0:在线 1:离线）
            public string role_name;    //角色名字
            public string icon;         //玩家头像（http请求头像）
        }

        public byte is_last;            //是否最后一个数据包
        /// <summary>
        /// Same layout and counts as S2C_FRIEND_LIST, decoded by identical code.
        /// </summary>
        public Friend[] friends = new Friend[8];

        public S2C_FRIEND_ADD_NTF(byte[] data)
            : base(NetPacket.ID.S2C_FRIEND_ADD_NTF, data)
        {
            NetStream ns = new NetStream(data);
            
            this.is_last = ns.ReadByte();
            for (int i = 0; i < this.friends.Length; i++)
            {
                this.friends[i] = new Friend()
                {
                    role_id = ns.ReadUInt32(),
                    honor = ns.ReadUInt32(),
                    badge_id = ns.ReadUInt32(),
                    state = ns.ReadUInt32(),
                    role_name = ns.ReadUTF8(32),
                    icon = ns.ReadUTF8(128)
                };
            }
        }
    }

    /// <summary>
    /// 角色查询
    /// </summary>
    public class C2S_ROLE_SEARCH : RequestStream
    {
        public C2S_ROLE_SEARCH(string role_name)
            : base(NetPacket.ID.C2S_ROLE_SEARCH)
        {
            // The name is written with a length argument of 32, the same count the replies use to
            // read role names.
            Write(role_name, 32);
        }
    }

    public class S2C_ROLE_SEARCH : Packet
    {
        public enum Provider
        {
            /// <summary>
            /// 匿名用户
            /// </summary>
            Anonymous = 1,

            /// <summary>
            /// 微信
            /// </summary>
            WeChat = 2,

            /// <summary>
            /// QQ
            /// </summary>
            QQ = 3
        }

        public struct Result
        {
            public uint role_id;
            public Provider provider;
            public string role_name;
            public string icon;
        }

        /// <summary>
        /// Twenty slots, each always overwritten by the constructor.
        /// </summary>
        public Result[] results = new Result[20];

        public S2C_ROLE_SEARCH(byte[] data)
            : base(NetPacket.ID.S2C_ROLE_SEARCH, data)
        {
            NetStream ns = new NetStream(data);

            for (int i = 0; i < this.results.Length; i++)
            {
                // The provider is cast from the uint without a check, so a value other than 1, 2
                // or 3 is stored as an unnamed Provider value.
                this.results[i] = new Result()
                {
                    role_id = ns.ReadUInt32(),
                    provider = (Provider)ns.ReadUInt32(),
                    role_name = ns.ReadUTF8(32),
                    icon = ns.ReadUTF8(128)
                };
            }
        }
    }
}
