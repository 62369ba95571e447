/*
 * Wraps the queue-kicked notice without parsing any payload or raising events.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_queue_kicked_ntf : Packet
	{
		public arena_queue_kicked_ntf(byte[] data) : base(ID.arena_queue_kicked_ntf, data)
		{
		}
	}
}
