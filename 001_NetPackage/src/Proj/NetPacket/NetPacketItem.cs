/*
 * Empty base: its constructor reads no bytes and leaves startIndex unchanged.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
	public class NetPacketItem : PropertySet
	{
		public NetPacketItem(byte[] data, ref int startIndex)
		{
		}
	}
}
