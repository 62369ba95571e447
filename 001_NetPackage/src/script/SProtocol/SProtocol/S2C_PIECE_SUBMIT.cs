/*
 * Decodes a single 32-bit pieceId from the payload; the field holds 0 until the read replaces it.
 */
namespace Cafe.NetPacket
{
    public class S2C_PIECE_SUBMIT : Packet
    {
        public uint pieceId = 0;

        public S2C_PIECE_SUBMIT(byte[] data)
            : base(ID.S2C_PIECE_SUBMIT, data)
        {
            NetStream stream = new NetStream(data);
            this.pieceId = stream.ReadUInt32();
        }
    }
}
