/*
 * Wraps the dojo matching reply without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_matching_rsp : Packet
	{
		public dojo_matching_rsp(byte[] data) : base(ID.dojo_matching_rsp, data)
		{
        }
	}
}
