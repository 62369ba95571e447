/*
 * Wraps the S2C_ENERGY_SWITCH reply without reading any fields from its payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_ENERGY_SWITCH : Packet
	{
		public S2C_ENERGY_SWITCH(byte[] data) : base(ID.S2C_ENERGY_SWITCH, data)
		{
		}
	}
}
