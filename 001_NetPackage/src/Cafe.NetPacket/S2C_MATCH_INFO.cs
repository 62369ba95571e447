/*
 * Parses the match room state. The wire order differs from the order in which the fields are
 * declared: ticket, target, six player uints, match_mode, the match_state byte, then six
 * player_state bytes.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_MATCH_INFO : Packet
	{
		public static readonly int MAX_PLAYER = 6;
		public enum STATE { NONE, PREPARE, READYGO, MATCHING }
		public uint ticket;
		public uint target;
		public uint match_mode;
		public byte match_state;
		public uint[] player = new uint[MAX_PLAYER];
		public byte[] player_state = new byte[MAX_PLAYER];
		public S2C_MATCH_INFO(byte[] data) : base(ID.S2C_MATCH_INFO, data)
		{
			NetStream stream = new NetStream(data);
			this.ticket = stream.ReadUInt32();
			this.target = stream.ReadUInt32();
			// Players are read before match_mode. Keep this sequence when editing, or every later
			// field will be misread.
			this.player = stream.ReadUInt32Array(MAX_PLAYER);
			this.match_mode = stream.ReadUInt32();
			this.match_state = stream.ReadByte();
			this.player_state = stream.ReadByteArray(MAX_PLAYER);
		}
	}
}
