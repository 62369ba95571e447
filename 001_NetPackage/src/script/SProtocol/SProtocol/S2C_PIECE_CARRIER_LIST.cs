/*
 * Decodes a level id followed by exactly eight carrier entries, each a piece id and a unit id read
 * as 32-bit values. The preallocated carriers length sets how many entries are read.
 */
namespace Cafe.NetPacket
{
    public class S2C_PIECE_CARRIER_LIST : Packet
    {
        /// <summary>
        /// 副本ID.
        /// </summary>
        public uint levelId = 0;
        public Carrier[] carriers = new Carrier[8];

        public S2C_PIECE_CARRIER_LIST(byte[] data)
            : base(ID.S2C_PIECE_CARRIER_LIST, data)
        {
            NetStream stream = new NetStream(data);
            this.levelId = stream.ReadUInt32();
            for (var i = 0; i < this.carriers.Length; ++i)
            {
                this.carriers[i] = new Carrier()
                {
                    pieceId = stream.ReadUInt32(),
                    unitId = stream.ReadUInt32(),
                };
            }
        }

        /// <summary>
        /// Value type: entries in carriers are stored inline, and a default element has both ids
        /// zero.
        /// </summary>
        public struct Carrier
        {
            public uint pieceId;
            public uint unitId;
        }
    }
}
