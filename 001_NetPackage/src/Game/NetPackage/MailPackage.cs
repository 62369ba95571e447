/*
 * Encodes mail requests and decodes mail replies: deletion notices, single and batch attachment
 * pickups, mail counts, one mail's detail and a page of mail headers. Requests carry at most a
 * mail id, an index or a paging flag, and some carry no body at all. Replies read from a NetStream
 * in a fixed order. Many array sizes come from field initializers, whose lengths decide how many
 * values are read. The batch and page replies always decode exactly 10 records.
 */
namespace Cafe.NetPacket
{
    public class S2C_MAIL_DELETE : Packet
    {
        public uint mail_id;

        public S2C_MAIL_DELETE(byte[] data)
            : base(NetPacket.ID.S2C_MAIL_DELETE, data)
        {
            NetStream ns = new NetStream(data);
            this.mail_id = ns.ReadUInt32();
        }
    }


    /// <summary>
    /// Sends only the mail id whose attachments are requested.
    /// </summary>
    public class C2S_ATTACH_FET : RequestStream
    {
        public C2S_ATTACH_FET(uint mail_id)
            : base(NetPacket.ID.C2S_ATTACH_FET)
        {
            Write(mail_id);
        }
    }


    public class S2C_ATTACH : Packet
    {
        /// <summary>
        /// One mail's attachment data: a mail id followed by four five-slot uint arrays, read one
        /// after another.
        /// </summary>
        public class Info
        {
            public uint mail_id;
            public uint[] currency_id_arr = new uint[5];
            public uint[] currency_cnt_arr = new uint[5];
            public uint[] attach_proto_id_arr = new uint[5];
            public uint[] attach_cnt_arr = new uint[5];
        }

        public Info mail = new Info();

        public S2C_ATTACH(byte[] data)
            : base(NetPacket.ID.S2C_ATTACH, data)
        {
            NetStream ns = new NetStream(data);

            this.mail.mail_id = ns.ReadUInt32();
            // Each array is replaced by a read of the same length as its initializer, 5. Changing
            // an initializer size changes how many uints are consumed and shifts every later
            // field.
            this.mail.currency_id_arr = ns.ReadUInt32Array(this.mail.currency_id_arr.Length);
            this.mail.currency_cnt_arr = ns.ReadUInt32Array(this.mail.currency_cnt_arr.Length);
            this.mail.attach_proto_id_arr = ns.ReadUInt32Array(this.mail.attach_proto_id_arr.Length);
            this.mail.attach_cnt_arr = ns.ReadUInt32Array(this.mail.attach_cnt_arr.Length);
        }
    }


    /// <summary>
    /// Request with an empty body; only the packet id is sent.
    /// </summary>
    public class C2S_MAIL_QUICK_DELETE : RequestStream
    {
        public C2S_MAIL_QUICK_DELETE()
            : base(NetPacket.ID.C2S_MAIL_QUICK_DELETE) { }
    }


    public class S2C_MAIL_QUICK_DELETE : Packet
    {
        public byte is_last;
        public uint[] mail_id = new uint[10];

        public S2C_MAIL_QUICK_DELETE(byte[] data)
            : base(NetPacket.ID.S2C_MAIL_QUICK_DELETE, data)
        {
            NetStream ns = new NetStream(data);
            // is_last is a single byte, followed by exactly 10 mail ids, the length of the
            // initializer.
            this.is_last = ns.ReadByte();
            this.mail_id = ns.ReadUInt32Array(this.mail_id.Length);
        }
    }


    public class C2S_ATTACH_QUICK_FET : RequestStream
    {
        public C2S_ATTACH_QUICK_FET()
            : base(NetPacket.ID.C2S_ATTACH_QUICK_FET) { }
    }

    public class S2C_ATTACH_QUICK : Packet
    {
        public class Info
        {
            public uint mail_id;
            public uint[] currency_id_arr = new uint[5];
            public uint[] currency_cnt_arr = new uint[5];
            public uint[] attach_proto_id_arr = new uint[5];
            public uint[] attach_cnt_arr = new uint[5];
        }

        /// <summary>
        /// Ten slots, each filled by the constructor with a fresh Info.
        /// </summary>
        public Info[] mail_attr = new Info[10];

        public S2C_ATTACH_QUICK(byte[] data)
            : base(NetPacket.ID.S2C_ATTACH_QUICK, data)
        {
            NetStream ns = new NetStream(data);
            for (int i = 0; i < this.mail_attr.Length; i++)
            {
                // Object initializer members are assigned in the order written, so this block
                // reads the mail id, then four arrays of 5. Each record consumes 21 uint values,
                // 210 for the whole packet.
                Info info = new Info()
                {
                    mail_id = ns.ReadUInt32(),
                    currency_id_arr = ns.ReadUInt32Array(5),
                    currency_cnt_arr = ns.ReadUInt32Array(5),
                    attach_proto_id_arr = ns.ReadUInt32Array(5),
                    attach_cnt_arr = ns.ReadUInt32Array(5)
                };
                this.mail_attr[i] = info;
            }
        }
    }


    public class C2S_MAIL_COUNT_FET : RequestStream
    {
        public C2S_MAIL_COUNT_FET()
            : base(NetPacket.ID.C2S_MAIL_COUNT_FET) { }
    }

    public class S2C_MAIL_COUNT : Packet
    {
        public uint mail_cnt;

        public S2C_MAIL_COUNT(byte[] data)
            : base(NetPacket.ID.S2C_MAIL_COUNT, data)
        {
            NetStream ns = new NetStream(data);
            this.mail_cnt = ns.ReadUInt32();
        }
    }


    public class C2S_MAIL_DETAIL_FET : RequestStream
    {
        public C2S_MAIL_DETAIL_FET(uint index)
            : base(NetPacket.ID.C2S_MAIL_DETAIL_FET)
        {
            Write(index);
        }
    }

    public class S2C_MAIL_DETAIL : Packet
    {
        public class Info
        {
            public uint mail_id;
            public string content;
            public uint[] currency_id_arr = new uint[5];
            public uint[] currency_cnt_arr = new uint[5];
            public uint[] attach_proto_id_arr = new uint[5];
            public uint[] attach_cnt_arr = new uint[5];
        }

        public Info mail = new Info();

        public S2C_MAIL_DETAIL(byte[] data)
            : base(NetPacket.ID.S2C_MAIL_DETAIL, data)
        {
            NetStream ns = new NetStream(data);

            // The content string sits between the mail id and the arrays and is read with a count
            // of 256. This initializer replaces the Info built at declaration.
            this.mail = new Info()
            {
                mail_id = ns.ReadUInt32(),
                content = ns.ReadUTF8(256),
                currency_id_arr = ns.ReadUInt32Array(5),
                currency_cnt_arr = ns.ReadUInt32Array(5),
                attach_proto_id_arr = ns.ReadUInt32Array(5),
                attach_cnt_arr = ns.ReadUInt32Array(5)
            };
        }
    }


    public class C2S_MAIL_LIST_FET_1 : RequestStream
    {
        /// <summary>
        /// Sends the starting mail id followed by one byte for the is_backward paging flag.
        /// </summary>
        public C2S_MAIL_LIST_FET_1(uint mail_id, byte is_backward)
            : base(NetPacket.ID.C2S_MAIL_LIST_FET_1)
        {
            Write(mail_id);
            Write(is_backward);
        }
    }


    public class S2C_MAIL_LIST_1 : Packet
    {
        public class Info
        {
            public uint mail_id;
            public byte is_has_attach;
            public uint send_time;
            public string title;
            public uint validity_period;
        }

        public uint mail_id;
        public uint is_backward;        //【双向翻页】是否拉取之前邮件（用于向上翻页）
        public Info[] mail_item_arr = new Info[10];

        public S2C_MAIL_LIST_1(byte[] data)
            : base(NetPacket.ID.S2C_MAIL_LIST_1, data)
        {
            NetStream ns = new NetStream(data);

            this.mail_id = ns.ReadUInt32();
            // The flag arrives as one byte and is widened into the uint field.
            this.is_backward = ns.ReadByte();   //【双向翻页】是否拉取之前邮件（用于向上翻页）
            for (int i = 0; i < this.mail_item_arr.Length; i++)
            {
                // Ten headers follow. Each has a mail id, a one-byte attachment flag, the send
                // time, a title read with count 32 and the validity period.
                this.mail_item_arr[i] = new Info()
                {
                    mail_id = ns.ReadUInt32(),
                    is_has_attach = ns.ReadByte(),
                    send_time = ns.ReadUInt32(),
                    title = ns.ReadUTF8(32),
                    validity_period = ns.ReadUInt32()
                };
            }
        }
    }
}
