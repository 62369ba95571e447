/*
 * Parses the dojo closing summary as exactly ten records. Each record is six uints read as
 * target_id, kill_cnt, continuous_kill_max, be_kill_cnt, damage_all, be_hurt_all.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_closing_ntf : Packet
	{
		public Info[] Infos = new Info[10];

		public dojo_closing_ntf(byte[] data) : base(ID.dojo_closing_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			// All ten records are read every time, so the loop consumes 10 × 24 = 240 bytes. The
			// array length fixes the record count.
			for(int i = 0; i < this.Infos.Length; ++i)
			{
				this.Infos[i] = new Info
				{
					target_id = stream.ReadUInt32(),
					kill_cnt = stream.ReadUInt32(),
					continuous_kill_max = stream.ReadUInt32(),
					be_kill_cnt = stream.ReadUInt32(),
					damage_all = stream.ReadUInt32(),
					be_hurt_all = stream.ReadUInt32(),
				};
			}
        }


		public class Info
		{
			public uint target_id;
			public uint kill_cnt;
			public uint continuous_kill_max;
			public uint be_kill_cnt;
			public uint damage_all;
			public uint be_hurt_all;
		}
	}
}
