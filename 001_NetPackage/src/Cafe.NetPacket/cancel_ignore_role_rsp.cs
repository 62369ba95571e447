/*
 * Ignores the payload. Constructing it raises the IgnoreList game event.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class cancel_ignore_role_rsp : Packet
	{
		public cancel_ignore_role_rsp(byte[] data) : base(ID.cancel_ignore_role_rsp, data)
		{
            GameEvent.Notify(EventID.IgnoreList);
        }
	}
}
