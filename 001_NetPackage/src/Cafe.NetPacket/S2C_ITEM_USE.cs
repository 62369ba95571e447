/*
 * Sends a use-item request with a fixed block of sixteen target ids and parses a reply of the item
 * prototype id and count.
 */
using System;
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
    public class C2S_BACKPACK_ITEM_USE : RequestStream
    {
        /// <summary>
        /// This is the number of target slots always written, whatever targetIds holds.
        /// </summary>
        public const int TargetMax = 16;

        public C2S_BACKPACK_ITEM_USE(uint itemProtoId, uint count,byte param, uint[] targetIds,
            uint direction, int x, int y)
            : base(ID.C2S_BACKPACK_ITEM_USE)
        {
            Write(itemProtoId);
            Write(count);
            Write(param);
            // With 5 targets, 5 ids are written and 11 zeros fill the block. With 20, only the
            // first 16 are written. Either way, direction, x and y follow at the same position.
            var targetCount = Math.Min(targetIds.Length, TargetMax);
            for (var i = 0; i < targetCount; ++i)
            {
                Write(targetIds[i]);
            }
            for (var i = targetCount; i < TargetMax; ++i)
            {
                // The cast to uint keeps each padding slot the same width as a target id.
                Write((uint)0);
            }
            Write(direction);
            // x and y are written as signed ints, after direction.
            Write(x);
            Write(y);
        }
    }

    public class S2C_BACKPACK_ITEM_USE : Packet
    {
        public uint itemProtoId;
        public uint count;
        public S2C_BACKPACK_ITEM_USE(byte[] data)
            : base(ID.S2C_BACKPACK_ITEM_USE, data)
        {
            NetStream stream = new NetStream(data);
            itemProtoId = stream.ReadUInt32();
            count = stream.ReadUInt32();
        }
    }
}
