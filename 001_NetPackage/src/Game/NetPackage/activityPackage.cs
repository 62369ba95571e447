/*
 * Handles daily targets: a bodiless request for the list, a request completing one target by byte
 * index, and a request claiming that target's award, plus their replies. Replies decode bytes and
 * uint pairs in fixed order. The award reply also converts its items to Award objects and raises a
 * game event while being constructed.
 */
using System.Collections.Generic;


namespace Cafe.NetPacket
{
    using Cafe.Model;

    //请求每日目标
    public class C2S_DAILYS_FET : RequestStream
    {
        public C2S_DAILYS_FET()
            : base(NetPacket.ID.C2S_DAILYS_FET) { }
    }

    public class S2C_DAILYS : Packet
    {
        public byte score;
        public byte bbox;
        /// <summary>
        /// Twenty bytes follow score and bbox; the initializer length sets how many are read.
        /// </summary>
        public byte[] daily = new byte[20];

        public S2C_DAILYS(byte[] data)
            : base(NetPacket.ID.S2C_DAILYS, data)
        {
            NetStream ns = new NetStream(data);
            this.score = ns.ReadByte();
            this.bbox = ns.ReadByte();
            this.daily = ns.ReadByteArray(daily.Length);
        }
    }


    //完成某项每日目标
    public class C2S_DAILY_FET : RequestStream
    {
        public C2S_DAILY_FET(byte index)
            : base(NetPacket.ID.C2S_DAILY_FET)
        {
            Write(index);
        }
    }

    public class S2C_DAILY : Packet
    {
        public byte i;
        public byte n;

        public S2C_DAILY(byte[] data)
            : base(NetPacket.ID.S2C_DAILY, data)
        {
            NetStream ns = new NetStream(data);
            this.i = ns.ReadByte();
            this.n = ns.ReadByte();
        }
    }


    //领取某项每日目标（需要完成目标）
    public class C2S_DAILY_AWARD_GET : RequestStream
    {
        public C2S_DAILY_AWARD_GET(byte index)
            : base(NetPacket.ID.C2S_DAILY_AWARD_GET)
        {
            Write(index);
        }
    }

    public class S2C_DAILY_AWRAD : Packet
    {
        public class Item
        {
            public uint id;
            public uint cnt;
        }

        public byte bbox;
        public Item[] items = new Item[8];

        public S2C_DAILY_AWRAD(byte[] data)
            : base(NetPacket.ID.S2C_DAILY_AWRAD, data)
        {
            NetStream ns = new NetStream(data);
            // Every one of the 8 id and count pairs is added in order, so the list always has 8
            // entries.
            List<Award> award_list = new List<Award>();

            this.bbox = ns.ReadByte();

            for (int i = 0; i < this.items.Length; i++)
            {
                this.items[i] = new Item()
                {
                    id = ns.ReadUInt32(),
                    cnt = ns.ReadUInt32()
                  
                };
                // The raw id is cast to Award.ID without a range check, since C# enum casts accept
                // any value.
                award_list.Add(new Cafe.Model.Award() {Id = (Cafe.Model.Award.ID)this.items[i].id,Quantity = this.items[i].cnt});
                
            }

            // The event fires from the constructor with bbox and the list, so each decoded packet
            // raises it once.
            GameEvent.Notify(new GameEvents.EventDailytarget(bbox, award_list));
        }
    }
}
