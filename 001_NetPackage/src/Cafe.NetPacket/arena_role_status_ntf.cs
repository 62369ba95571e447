/*
 * Parses the role arena status notice as a single byte, role_arena_status.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_role_status_ntf : Packet
	{
		public byte role_arena_status;
		
		public arena_role_status_ntf(byte[] data) : base(ID.arena_role_status_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.role_arena_status = stream.ReadByte();
        }
	}
}
