/*
 * Decodes a level id and then eight location entries. Each entry is a 32-bit piece id followed by
 * two 32-bit doodad ids read as one array. The count of eight comes from the preallocated
 * locations length.
 */
namespace Cafe.NetPacket
{
    public class S2C_PIECE_LOCATION_LIST : Packet
    {
        /// <summary>
        /// 副本ID.
        /// </summary>
        public uint levelId = 0;
        public Location[] locations = new Location[8];

        public S2C_PIECE_LOCATION_LIST(byte[] data)
            : base(ID.S2C_PIECE_LOCATION_LIST, data)
        {
            NetStream stream = new NetStream(data);
            this.levelId = stream.ReadUInt32();
            for (var i = 0; i < this.locations.Length; ++i)
            {
                this.locations[i] = new Location()
                {
                    pieceId = stream.ReadUInt32(),
                    doodadIds = stream.ReadUInt32Array(2),
                };
            }
        }

        public class Location
        {
            public uint pieceId = 0;
            /// <summary>
            /// This two-element default is replaced by the array returned from ReadUInt32Array(2)
            /// during decoding.
            /// </summary>
            public uint[] doodadIds = new uint[2];
        }
    }
}
