/*
 * Wraps the dojo open notice without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_open_ntf : Packet
	{
		public dojo_open_ntf(byte[] data) : base(ID.dojo_open_ntf, data)
		{
        }
	}
}
