/*
 * Parses sixteen fixed records. Each is a uint hero id followed by a 64-bit chunk value, so each
 * record is 12 bytes and the list consumes 192 bytes.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_SKIN_LIST : Packet
	{
		public SkinChunk[] skins = new SkinChunk[16];
		public S2C_SKIN_LIST(byte[] data) : base(ID.S2C_SKIN_LIST, data)
		{
			NetStream stream = new NetStream(data);
			for (int i = 0; i < this.skins.Length; ++i)
			{
				this.skins[i] = new SkinChunk
				{
					heroId = stream.ReadUInt32(),
					chunk = stream.ReadUInt64(),
				};
			}
		}

		public struct SkinChunk
		{
			public uint heroId;
			public ulong chunk;
		}
	}
}
