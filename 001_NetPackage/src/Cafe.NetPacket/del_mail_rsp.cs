/*
 * Reads a mail id from the first four bytes with BitConverter, which uses the machine's byte
 * order. It removes the mail only when the mail system already knows that id; unknown ids change
 * nothing.
 */
using System;
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class del_mail_rsp : Packet
    {
        public del_mail_rsp(byte[] data) : base(ID.del_mail_rsp, data)
		{
			int nIndex = 0;
			
			uint mailId = BitConverter.ToUInt32(data,nIndex);
			nIndex += 4;
			
			Cafe.Model.Mail mail = GameSystem.Singleton<MailSystem>.Current.GetMailInfo((Cafe.Model.Mail.ID)mailId);
			if(mail != null)
			{
				GameSystem.Singleton<MailSystem>.Current.RemoveInfo((Cafe.Model.Mail.ID)mailId);
			}
		}
    }
}
