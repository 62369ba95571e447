/*
 * Parses the dojo affirm notice by reading one uint target_id from the payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_affirm_ntf : Packet
	{
		public uint target_id;
		
		public dojo_affirm_ntf(byte[] data) : base(ID.dojo_affirm_ntf, data)
		{
			NetStream stream = new NetStream(data);
			
			this.target_id = stream.ReadUInt32();
        }
	}
}
