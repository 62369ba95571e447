/*
 * Parses the full achievement table as three fixed blocks: MAX_ACHI (32) ushort ids, then 32
 * ushort counts, then 32 award bytes.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_ACHIEVEMENT : Packet
	{
		public static readonly int MAX_ACHI = 32;
		public ushort[] achid = new ushort[MAX_ACHI];
		public ushort[] count = new ushort[MAX_ACHI];
		public byte[] award = new byte[MAX_ACHI];
		public S2C_ACHIEVEMENT(byte[] data) : base(ID.S2C_ACHIEVEMENT, data)
		{
			NetStream stream = new NetStream(data);
			// Each read replaces the preallocated array with the one taken from the stream. The
			// block order on the wire must stay ids, counts, awards.
			this.achid = stream.ReadUInt16Array(MAX_ACHI);
			this.count = stream.ReadUInt16Array(MAX_ACHI);
			this.award = stream.ReadByteArray(MAX_ACHI);
		}
	}
}
