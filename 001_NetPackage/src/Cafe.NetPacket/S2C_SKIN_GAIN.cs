/*
 * Parses the S2C_SKIN_GAIN reply by reading one uint skin id.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_SKIN_GAIN : Packet
	{
		public uint skinId;
		public S2C_SKIN_GAIN(byte[] data) : base(ID.S2C_SKIN_GAIN, data)
		{
			NetStream stream = new NetStream(data);
			this.skinId = stream.ReadUInt32();
		}
	}
}
