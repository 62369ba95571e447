/*
 * Parses the touch reply as the uint doodad id followed by the isEmpty byte, in that order.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_DOODAD_TOUCH : Packet
    {
		public uint doodadId;
		public byte isEmpty;
		public S2C_DOODAD_TOUCH(byte[] data) : base(ID.S2C_DOODAD_TOUCH, data)
		{
			NetStream stream = new NetStream(data);
			this.doodadId = stream.ReadUInt32();
			this.isEmpty = stream.ReadByte();
		}
    }
}
