/*
 * Wraps the ready-check notice without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_ready_check_ntf : Packet
	{
		public arena_ready_check_ntf(byte[] data) : base(ID.arena_ready_check_ntf, data)
		{
        }
	}
}
