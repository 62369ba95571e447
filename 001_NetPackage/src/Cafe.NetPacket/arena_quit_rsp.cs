/*
 * Wraps the arena quit reply without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_quit_rsp : Packet
	{
		public arena_quit_rsp(byte[] data) : base(ID.arena_quit_rsp, data)
		{
		}	
	}
}
