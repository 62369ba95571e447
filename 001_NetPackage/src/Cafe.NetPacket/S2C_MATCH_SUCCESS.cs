/*
 * Parses a match success notice: mode, target and level as uints, then MAX_PLAYER (6) role uints
 * read as one fixed block. The role block always consumes 24 bytes after the 12-byte header.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_SUCCESS : Packet
	{
		public static readonly int MAX_PLAYER = 6;
		public enum STATE { NONE, PREPARE, READYGO, MATCHING }
		public uint mode;
		public uint target;
		public uint level;
		public uint[] role = new uint[MAX_PLAYER];
		public S2C_MATCH_SUCCESS(byte[] data) : base(ID.S2C_MATCH_SUCCESS, data)
		{
			NetStream stream = new NetStream(data);
			this.mode = stream.ReadUInt32();
			this.target = stream.ReadUInt32();
			this.level = stream.ReadUInt32();
			this.role = stream.ReadUInt32Array(MAX_PLAYER);
		}
	}
}
