/*
 * Sends a compose request for one goods id and parses a one-byte result.
 */
namespace Cafe.NetPacket
{
    public class C2S_GOODS_COMPOSE : RequestStream
    {
        public C2S_GOODS_COMPOSE(uint compose_goods_id)
            : base(ID.C2S_GOODS_COMPOSE)
        {
            Write(compose_goods_id);
        }
    }

    public class S2C_GOODS_COMPOSE : Packet
    {
        public byte is_success;

        public S2C_GOODS_COMPOSE(byte[] data)
            : base(ID.S2C_GOODS_COMPOSE, data)
        {
            NetStream stream = new NetStream(data);
            // is_success stays a raw byte; callers compare it themselves rather than getting a
            // bool.
            is_success = stream.ReadByte();
        }
    }
}
