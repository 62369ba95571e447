/*
 * Wraps the dojo close notice without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_close_ntf : Packet
	{
		public dojo_close_ntf(byte[] data) : base(ID.dojo_close_ntf, data)
		{
        }
	}
}
