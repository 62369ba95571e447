/*
 * Parses the last arena score as four bytes in this order: win count, win rank, streak count,
 * streak rank. Each value is limited to 0 to 255.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_last_score_fet_rsp : Packet
	{
		public byte win_cnt;
		public byte win_rank;
		public byte win_streak_cnt;
		public byte win_streak_rank;

		public arena_last_score_fet_rsp(byte[] data) : base(ID.arena_last_score_fet_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.win_cnt = stream.ReadByte();
			this.win_rank = stream.ReadByte();
			this.win_streak_cnt = stream.ReadByte();
			this.win_streak_rank = stream.ReadByte();
		}
	}
}
