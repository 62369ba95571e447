/*
 * Parses the avatar change notice by reading one uint unit id from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class avatar_change_ntf : Packet
	{
		public uint unit_id;
		
		public avatar_change_ntf(byte[] data) : base(ID.avatar_change_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.unit_id = stream.ReadUInt32();
        }
	}
}
