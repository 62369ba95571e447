/*
 * Parses ten fixed kill records. Each is an atk_id uint followed by a kill_cnt uint, so the loop
 * always consumes 10 × 8 = 80 bytes.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_kill_info_ntf : Packet
	{
		public Info[] Infos = new Info[10];

		public dojo_kill_info_ntf(byte[] data) : base(ID.dojo_kill_info_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			for(int i = 0; i < this.Infos.Length; ++i)
			{
				this.Infos[i] = new Info
				{
					atk_id = stream.ReadUInt32(),
					kill_cnt = stream.ReadUInt32(),
				};
			}
		}

		public class Info
		{
			public uint atk_id;
			public uint kill_cnt;
		}
	}
}
