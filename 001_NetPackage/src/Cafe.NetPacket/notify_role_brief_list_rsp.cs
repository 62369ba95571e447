/*
 * Parses a role brief list of eight fixed slots. Only slots with a nonzero role id are kept in
 * brief, and FriendList is raised afterwards.
 */
using System.Collections.Generic;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class notify_role_brief_list_rsp : Packet
    {
        public class Info
        {
            public uint role_id;
            public byte is_online;
            public uint offline_time;
            public string role_name;
            public uint vip;
            public uint occup;
            public uint lv;
            public uint fight_power;
        }

        public List<Info> brief = new List<Info>();
        public notify_role_brief_list_rsp(byte[] data)
            : base(ID.notify_role_brief_list_rsp, data)
        {
            NetStream stream = new NetStream(data);
            // Eight slots are always read, so brief ends with zero to eight entries.
            int count = 8;
            for (int i = 0; i < count; ++i)
            {
                // Every field of a slot is read even when its role id is 0, which keeps the next
                // slot aligned. Skipping reads for a zero id would shift every later slot.
                var info = new Info
                {
                    role_id = stream.ReadUInt32(),
                    is_online = stream.ReadByte(),
                    offline_time = stream.ReadUInt32(),
                    role_name = stream.ReadUTF8(32),
                    vip = stream.ReadUInt32(),
                    occup = stream.ReadUInt32(),
                    lv = stream.ReadUInt32(),
                    fight_power = stream.ReadUInt32()
                };
                // A role id of 0 marks the slot as unused.
                if (info.role_id != 0)
                {
                    brief.Add(info);
                }
            }
            // This is raised after brief is complete, even when brief is empty.
            GameEvent.Notify(EventID.FriendList);
        }
    }
}
