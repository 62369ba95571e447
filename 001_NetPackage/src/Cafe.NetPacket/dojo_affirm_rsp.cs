/*
 * Parses the dojo affirm reply, storing a single confirm byte.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_affirm_rsp : Packet
	{
		public byte confirm;

		public dojo_affirm_rsp(byte[] data) : base(ID.dojo_affirm_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.confirm = stream.ReadByte();
		}
	}
}
