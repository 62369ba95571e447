/*
 * Builds a chat message request holding a type id and content written with a length argument of
 * 256. It decodes two server replies: a full message with sender, type, a name read with count 32
 * and content read with count 256; and a short notice carrying only a type id and a content id,
 * each read as a uint in that order.
 */
namespace Cafe.NetPacket
{
    public class C2S_MESSAGE : RequestStream
    {
        public static readonly int BufSize = 8;

        public C2S_MESSAGE(uint typeId, string content)
            : base(NetPacket.ID.C2S_MESSAGE)
        {
            Write(typeId);
            Write(content, 256);
        }
    }


    public class S2C_MESSAGE : Packet
    {
        public uint sender;
        public uint typeId;
        public string sendName;
        public string content;

        public S2C_MESSAGE(byte[] data)
            : base(NetPacket.ID.S2C_MESSAGE, data)
        {
            NetStream ns = new NetStream(data);
            this.sender = ns.ReadUInt32();
            this.typeId = ns.ReadUInt32();
            this.sendName = ns.ReadUTF8(32);
            this.content = ns.ReadUTF8(256);
        }
    }


    public class S2C_MESSAGE_NTF : Packet
    {
        public uint typeId;
        public uint contentId;

        public S2C_MESSAGE_NTF(byte[] data) : base(NetPacket.ID.S2C_MESSAGE_NTF, data)
        {
            NetStream ns = new NetStream(data);
            this.typeId = ns.ReadUInt32();
            this.contentId = ns.ReadUInt32();
        }
    }
}
