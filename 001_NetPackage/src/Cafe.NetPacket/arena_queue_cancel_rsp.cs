/*
 * Reads no payload. Constructing it raises the ArenaQueueCancel game event.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_queue_cancel_rsp : Packet
	{
		public arena_queue_cancel_rsp(byte[] data) : base(ID.arena_queue_cancel_rsp, data)
		{
            GameEvent.Notify(EventID.ArenaQueueCancel);
		}
	}
}
