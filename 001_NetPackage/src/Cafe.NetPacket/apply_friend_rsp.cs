/*
 * Reads nothing from the payload. Construction only raises the FriendInviteRsp game event.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class apply_friend_rsp : Packet
	{
		public apply_friend_rsp(byte[] data) : base(ID.apply_friend_rsp, data)
		{
			GameEvent.Notify(EventID.FriendInviteRsp);
        }
	}
}
