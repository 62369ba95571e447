/*
 * Requests the backpack contents and parses two fixed-size replies. The full list has eight items,
 * and the change notice has eight items that each also carry an index. Both constructors raise an
 * EventBackpackItem, built without arguments, once all slots are read.
 */
using System;
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class C2S_BACKPACK_ITEM_LIST_FET : RequestStream
    {
        public C2S_BACKPACK_ITEM_LIST_FET()
            : base(ID.C2S_BACKPACK_ITEM_LIST_FET)
        {
        }
    }

    public class S2C_BACKPACK_ITEM_LIST : Packet
    {
        public struct Item
        {
            public UInt64 instId;
            public uint protoId;
            public uint count;
        }

        /// <summary>
        /// There are eight slots per reply, each holding instId (64-bit), protoId and count.
        /// </summary>
        public Item[] items = new Item[8];

        public S2C_BACKPACK_ITEM_LIST(byte[] data)
            : base(ID.S2C_BACKPACK_ITEM_LIST, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < items.Length; ++i)
            {
                // Item is a struct, so assigning through items[i] writes into the array. A foreach
                // copy would drop the values.
                items[i].instId = stream.ReadUInt64();
                items[i].protoId = stream.ReadUInt32();
                items[i].count = stream.ReadUInt32();
            }
            
            // The event is raised from the constructor, so it fires before the caller gets the
            // packet back.
            GameEvent.Notify(new EventBackpackItem());
        }
    }

    public class S2C_BACKPACK_ITEM_LIST_NTF : Packet
    {
        public struct Item
        {
            public uint index;
            public UInt64 instId;
            public uint protoId;
            public uint count;
        }

        public Item[] items = new Item[8];

        public S2C_BACKPACK_ITEM_LIST_NTF(byte[] data)
            : base(ID.S2C_BACKPACK_ITEM_LIST_NTF, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < items.Length; ++i)
            {
                // The notice puts index before the same three fields, so each entry is one uint
                // longer than a list entry.
                items[i].index = stream.ReadUInt32();
                items[i].instId = stream.ReadUInt64();
                items[i].protoId = stream.ReadUInt32();
                items[i].count = stream.ReadUInt32();
            }

            GameEvent.Notify(new EventBackpackItem());
        }


    }
}
