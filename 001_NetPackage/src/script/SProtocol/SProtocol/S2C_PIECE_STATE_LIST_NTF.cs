/*
 * Decodes a level id, then eight entries of four 32-bit values each (pieceId, ownerId, state,
 * force). The entries are filled into the preallocated states array in wire order.
 */
namespace Cafe.NetPacket
{
    public class S2C_PIECE_STATE_LIST_NTF : Packet
    {
        /// <summary>
        /// 副本ID.
        /// </summary>
        public uint levelId = 0;
        public State[] states = new State[8];

        public S2C_PIECE_STATE_LIST_NTF(byte[] data)
            : base(ID.S2C_PIECE_STATE_LIST_NTF, data)
        {
            NetStream stream = new NetStream(data);
            this.levelId = stream.ReadUInt32();
            for (var i = 0; i < this.states.Length; ++i)
            {
                // Initializer members are evaluated top to bottom, which keeps pieceId, ownerId,
                // state and force in the order they arrive.
                this.states[i] = new State()
                {
                    pieceId = stream.ReadUInt32(),
                    ownerId = stream.ReadUInt32(),
                    state = stream.ReadUInt32(),
                    force = stream.ReadUInt32(),
                };
            }
        }

        public struct State
        {
            public uint pieceId;
            public uint ownerId;
            public uint state;
            public uint force;
        }
    }
}
