/*
 * Wraps the dojo affirm failure notice without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_affirm_fail_ntf : Packet
	{
		public dojo_affirm_fail_ntf(byte[] data) : base(ID.dojo_affirm_fail_ntf, data)
		{
        }
	}
}
