/*
 * Builds the chat_req request in this order: chat_type, to_name with length argument 32, the
 * content's UTF-8 byte count as uint, then content with length argument 256.
 */
using System.Text;

namespace Cafe.NetPacket
{
    public class chat_req : RequestStream
    {
        public chat_req(uint chat_type, string to_name, string content) : base(ID.chat_req)
        {
            this.Write(chat_type);
            this.Write(to_name, 32);
            // The count is in UTF-8 bytes, not characters. For example, "hi" gives 2 and "héllo"
            // gives 6, because é takes two bytes. A null content throws here.
            this.Write((uint)Encoding.UTF8.GetBytes(content).Length);
            this.Write(content, 256);
        }
    }
}
