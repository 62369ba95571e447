/*
 * Wraps the equipment change reply without parsing any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class change_wl_equip_rsp : Packet
	{
		public change_wl_equip_rsp(byte[] data) : base(ID.change_wl_equip_rsp, data)
		{
		}
	}
}
