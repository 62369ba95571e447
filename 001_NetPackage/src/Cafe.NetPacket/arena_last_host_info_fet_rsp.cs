/*
 * Parses the previous arena host: win count and win streak bytes, then the role name and guild
 * name, each read through ReadUTF8 with length 32. Win values are limited to 0 to 255.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_last_host_info_fet_rsp : Packet
	{
		public byte win_cnt;
		public byte win_streak;
		public string role_name;
		public string guild_name;

		public arena_last_host_info_fet_rsp(byte[] data) : base(ID.arena_last_host_info_fet_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.win_cnt = stream.ReadByte();
			this.win_streak = stream.ReadByte();
			this.role_name = stream.ReadUTF8(32);
			this.guild_name = stream.ReadUTF8(32);
		}
	}
}
