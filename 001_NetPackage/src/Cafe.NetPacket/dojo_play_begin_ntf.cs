/*
 * Wraps the dojo play-begin notice without reading any payload.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class dojo_play_begin_ntf : Packet
	{
		public dojo_play_begin_ntf(byte[] data) : base(ID.dojo_play_begin_ntf, data)
		{
        }
	}
}
