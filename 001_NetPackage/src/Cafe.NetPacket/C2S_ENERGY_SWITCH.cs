/*
 * Builds the C2S_ENERGY_SWITCH request, carrying the is_open flag as a single byte.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_ENERGY_SWITCH : RequestStream
	{
		public C2S_ENERGY_SWITCH(byte is_open) : base(ID.C2S_ENERGY_SWITCH)
		{
			this.Write(is_open);
		}
	}
}
