/*
 * Parses one page of the level list: an is_last byte, then id and state pairs of uints.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_LEVEL_LIST : Packet
	{
		public byte is_last;
		public Level[] levels = new Level[8];
		public S2C_LEVEL_LIST(byte[] data) : base(ID.S2C_LEVEL_LIST, data)
		{
			NetStream stream = new NetStream(data);
			this.is_last = stream.ReadByte();
			// Always reads eight entries, because the array length of 8 fixes the number of pairs
			// consumed per page, whatever is_last says.
			for(int i = 0; i < this.levels.Length; ++i)
			{
				this.levels[i] = new Level
				{
					id = stream.ReadUInt32(),
					state = stream.ReadUInt32(),
				};
			}
		}

		public struct Level
		{
			public uint id;
			public uint state;
		}
	}
}
