/*
 * Parses one page of the previous arena ranking: a type byte, an is_last byte, then entries of
 * rank, win count and two ReadUTF8(32) names.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_last_list_fet_rsp : Packet
	{
		public byte type;
		public byte is_last;
		public Info[] single_win_list_info = new Info[8];

		public arena_last_list_fet_rsp(byte[] data) : base(ID.arena_last_list_fet_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.type = stream.ReadByte();
			this.is_last = stream.ReadByte();
			// Reads all eight entries on every page, regardless of is_last, because the loop is
			// bound to the length of the preallocated array. Changing that size changes how much
			// is consumed.
			for (int i = 0; i < this.single_win_list_info.Length; ++i)
			{
				this.single_win_list_info[i] = new Info
				{
					rank = stream.ReadByte(),
					win_cnt = stream.ReadByte(),
					role_name = stream.ReadUTF8(32),
					guild_name = stream.ReadUTF8(32),
				};
			}
		}

		public class Info
		{
			public byte rank;
			public byte win_cnt;
			public string role_name;
			public string guild_name;
		}
	}
}
