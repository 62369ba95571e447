/*
 * Parses the arena queue count reply as a single ushort, so counts cap at 65535.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_queue_cnt_fet_rsp : Packet
	{
		public ushort cnt;
		
		public arena_queue_cnt_fet_rsp(byte[] data) : base(ID.arena_queue_cnt_fet_rsp, data)
		{
			NetStream stream = new NetStream(data);

			this.cnt = stream.ReadUInt16();
		}
	}
}
