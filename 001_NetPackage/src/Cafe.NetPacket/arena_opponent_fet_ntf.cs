/*
 * Parses the opponent notice by reading one uint unit id from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class arena_opponent_fet_ntf : Packet
	{
		public uint unit_id;
		
		public arena_opponent_fet_ntf(byte[] data) : base(ID.arena_opponent_fet_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.unit_id = stream.ReadUInt32();
        }
	}
}
