/*
 * Parses the ready notice by reading one uint role_ready value from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_READYGO : Packet
	{
		public uint role_ready;
		public S2C_MATCH_READYGO(byte[] data) : base(ID.S2C_MATCH_READYGO, data)
		{
			NetStream stream = new NetStream(data);
			this.role_ready = stream.ReadUInt32();
		}
	}
}
