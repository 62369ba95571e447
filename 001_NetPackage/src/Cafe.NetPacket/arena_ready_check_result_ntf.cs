/*
 * Parses the ready-check outcome, storing the one check_result byte read from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_ready_check_result_ntf : Packet
	{
		public byte check_result;

		public arena_ready_check_result_ntf(byte[] data) : base(ID.arena_ready_check_result_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.check_result = stream.ReadByte();
		}
	}
}
