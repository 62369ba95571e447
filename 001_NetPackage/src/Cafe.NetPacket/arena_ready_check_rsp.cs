/*
 * Ignores the payload. Constructing it raises the ArenaStart game event.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_ready_check_rsp : Packet
	{
		public arena_ready_check_rsp(byte[] data) : base(ID.arena_ready_check_rsp, data)
		{
            GameEvent.Notify(EventID.ArenaStart);
        }
	}
}
