namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for pieces: ID.C2S_PIECE_CARRIER_LIST_FET.
    /// </summary>
    public class C2S_PIECE_CARRIER_LIST_FET : RequestStream
    {
        public C2S_PIECE_CARRIER_LIST_FET() : base(ID.C2S_PIECE_CARRIER_LIST_FET) { }
    }
}
