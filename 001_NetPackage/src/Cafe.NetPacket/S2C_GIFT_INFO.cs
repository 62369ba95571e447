/*
 * Parses a gift notice of exactly eight reward entries, each an id followed by a count.
 */
namespace Cafe.NetPacket
{
    public class S2C_GIFT_INFO : Packet
    {
        public class Info
        {
            public uint id;
            public uint count;
        }

        public Info[] reward_item_arr = new Info[8];

        public S2C_GIFT_INFO(byte[] data)
            : base(ID.S2C_GIFT_INFO, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < reward_item_arr.Length; ++i)
            {
                // Every slot is created and read, so all eight Info objects exist after parsing,
                // whatever their values.
                reward_item_arr[i] = new Info
                {
                    id = stream.ReadUInt32(),
                    count = stream.ReadUInt32()
                };
            }
        }
    }
}
