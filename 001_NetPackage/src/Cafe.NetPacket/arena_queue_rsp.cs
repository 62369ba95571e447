/*
 * Reads the is_succeed byte, then raises an EventArenaQueue carrying it. The field is set before
 * the notification, so listeners receive the parsed value.
 */
using Led.NetMessage;
using Cafe.GameEvents;

namespace Cafe.NetPacket
{
	public class arena_queue_rsp : Packet
	{
		public byte is_succeed;
	
		public arena_queue_rsp(byte[] data) : base(ID.arena_queue_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.is_succeed = stream.ReadByte();

			GameEvent.Notify(new EventArenaQueue(this.is_succeed));
		}
	}
}
