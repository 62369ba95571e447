/*
 * Requests a page of mail by index and parses a reply of that index followed by exactly ten mail
 * entries.
 */
namespace Cafe.NetPacket
{
    public class C2S_MAIL_LIST_FET : RequestStream
    {
        public C2S_MAIL_LIST_FET(uint index)
            : base(ID.C2S_MAIL_LIST_FET)
        {
            Write(index);
        }
    }

    public class S2C_MAIL_LIST : Packet
    {
        public class Info
        {
            public uint mail_id;
            public byte is_has_attach;
            public uint send_time;
            public string title;
            public uint validity_period;
        }
        public uint index;
        /// <summary>
        /// Ten slots are read on every reply, and each gets a new Info whatever its contents, so
        /// callers always see all ten.
        /// </summary>
        public Info[] mail_item_arr = new Info[10];


        public S2C_MAIL_LIST(byte[] data)
            : base(ID.S2C_MAIL_LIST, data)
        {
            NetStream stream = new NetStream(data);
            index = stream.ReadUInt32();
            for (int i = 0; i < mail_item_arr.Length; ++i)
            {
                // Each entry is id, attachment flag byte, send time, 32-length title, then
                // validity period. The object initializer evaluates these reads in the order
                // written, and that order keeps each entry aligned.
                mail_item_arr[i] = new Info
                {
                mail_id = stream.ReadUInt32(),
                        is_has_attach = stream.ReadByte(),
                        send_time = stream.ReadUInt32(),
                        title = stream.ReadUTF8(32),
                        validity_period = stream.ReadUInt32()
                };
            }
        }
    }
}
