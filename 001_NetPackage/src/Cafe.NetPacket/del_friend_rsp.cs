/*
 * Wraps the friend deletion reply without parsing any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class del_friend_rsp : Packet
	{
		public del_friend_rsp(byte[] data) : base(ID.del_friend_rsp, data)
		{
		}
	}
}
