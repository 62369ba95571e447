/*
 * Parses a uint level id followed by a fixed block of 128 uint doodad ids. The size of the initial
 * array sets that count.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_DOODAD_LIST : Packet
	{
		public uint levelId;
		public uint[] doodadIds = new uint[128];
		public S2C_DOODAD_LIST(byte[] data) : base(ID.S2C_DOODAD_LIST, data)
		{
			NetStream stream = new NetStream(data);
			this.levelId = stream.ReadUInt32();
			this.doodadIds = stream.ReadUInt32Array(doodadIds.Length);
		}
	}
}
