using System;
using System.Text;

namespace Cafe.NetPacket
{
    /// <summary>
    /// Field order and widths define the byte layout, so the Write calls must keep this sequence.
    /// </summary>
    public class send_mail_req : RequestStream
    {
        public send_mail_req(string recv_name, string title, string content,   
            UInt32 money, 
            UInt64 id1,UInt32 protoId1,UInt32 count1,
            UInt64 id2,UInt32 protoId2,UInt32 count2,
            UInt64 id3,UInt32 protoId3,UInt32 count3,
            UInt64 id4,UInt32 protoId4,UInt32 count4,
            UInt64 id5,UInt32 protoId5,UInt32 count5
            )
            : base(ID.send_mail_req)
        {
            //mail_id
            this.Write(0);//int,暂时传0
            //send_name
            this.Write("", 32);//32字节，唯一的游戏名,暂时传0
            //forge_type
            this.Write(0);//int，保留字段，传0
            this.Write("", 32);//char,保留字段，传空字符

            //recv_name
            this.Write(recv_name, 32);//char, 收件人游戏名，32字节
            this.Write(90002);//int,SIPF_UserMail,模板id，传90002
            this.Write(money);//uint, 金额
            this.Write(0);//uint,reserved field
            this.Write(0);//uint, 存储邮件的时间戳，传0

            // Attachments are written by field, not by slot: five ids, then five proto ids, then
            // five counts. Slot N is the Nth entry of each group.
            this.Write(id1);//qword,附件对象
            this.Write(id2);//qword,附件对象
            this.Write(id3);//qword,附件对象
            this.Write(id4);//qword,附件对象
            this.Write(id5);//qword,附件对象

            this.Write(protoId1);//uint, 原型id
            this.Write(protoId2);//uint
            this.Write(protoId3);//uint
            this.Write(protoId4);//uint
            this.Write(protoId5);//uint

            this.Write(count1);//uint, 存放数量
            this.Write(count2);//uint
            this.Write(count3);//uint
            this.Write(count4);//uint
            this.Write(count5);//uint

            // These are UTF-8 byte counts, not character counts, and null gives 0. For example, a
            // two-character Chinese title gives 6.
            this.Write((UInt32)(title == null ? 0 : Encoding.UTF8.GetBytes(title).Length)); //标题长度
            this.Write((UInt32)(content == null ? 0 : Encoding.UTF8.GetBytes(content).Length));//邮件文本内容长度

            this.Write(title, 32);//邮件标题
            this.Write(content, 256);//邮件文本内容
        }
    }
}
