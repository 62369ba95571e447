/*
 * Parses the dojo matching result as a single byte and stores it in sucsess.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_matching_result_ntf : Packet
	{
		public byte sucsess;

		public dojo_matching_result_ntf(byte[] data) : base(ID.dojo_matching_result_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.sucsess = stream.ReadByte();
        }
	}
}
