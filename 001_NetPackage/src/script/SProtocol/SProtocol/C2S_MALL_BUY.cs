/*
 * Pairs a mall purchase request, which writes buyid and then cnt, with a reply decoder that reads
 * the same two 32-bit values back in that order.
 */
using SLua;

namespace Cafe.NetPacket
{
    /// <summary>
    /// Packet for mall: ID.C2S_MALL_BUY.
    /// </summary>
	public class C2S_MALL_BUY : RequestStream
    {
        public C2S_MALL_BUY(uint buyid, uint cnt) : base(ID.C2S_MALL_BUY)
        {
            // Write order is the wire order; swapping these two lines swaps the meaning on the
            // receiving side.
            this.Write(buyid);
            this.Write(cnt);
        }
    }
    
    /// <summary>
    /// Packet for mall: ID.S2C_MALL_BUY.
    /// </summary>
    public class S2C_MALL_BUY : Packet
    {
        public uint buyid { get; set; }
        public uint cnt {get; set; }
        
        public S2C_MALL_BUY(byte[] data) : base(ID.S2C_MALL_BUY, data)
        {
            NetStream stream = new NetStream(data);
            this.buyid = stream.ReadUInt32();
            this.cnt = stream.ReadUInt32();
        }
    }
}
