/*
 * Builds a request whose body is the single 32-bit piece id passed to the constructor.
 */
namespace Cafe.NetPacket
{
    public class C2S_PIECE_SUBMIT : RequestStream
    {
        public uint pieceId;

        public C2S_PIECE_SUBMIT(uint pieceId) : base(ID.C2S_PIECE_SUBMIT)
        {
            this.Write(pieceId);
        }
    }
}
