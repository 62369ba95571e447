/*
 * Parses a level settlement: a result byte, signed honor, the level id, then six fixed role
 * records. The Result enum names the isWin values (0 draw, 1 win, 2 lose). Gold and honor are read
 * signed; the other counters are read unsigned.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_LEVEL_SETTLE : Packet
	{
		public enum Result : byte { Draw = 0, Win = 1, Lose = 2 }
		public byte isWin;
		public int honor;
		public uint levelId;
		public RoleInfo[] roles = new RoleInfo[6];
		public S2C_LEVEL_SETTLE(byte[] data) : base(ID.S2C_LEVEL_SETTLE, data)
		{
			NetStream stream = new NetStream(data);
			this.isWin = stream.ReadByte();
			this.honor = stream.ReadInt32();
			this.levelId = stream.ReadUInt32();
			// Always reads six records in this exact field order. Each record is nine 4-byte
			// fields plus the mvp byte, so 37 bytes. After the 9-byte header this consumes 6 × 37
			// = 222 bytes.
			for (int i = 0; i < this.roles.Length; ++i)
			{
				var role = new RoleInfo();
				role.roleId = stream.ReadUInt32();
				role.force = stream.ReadUInt32();
				role.heroId = stream.ReadUInt32();
				role.skinId = stream.ReadUInt32();
				role.badgeId = stream.ReadUInt32();
				role.kill = stream.ReadUInt32();
				role.carry = stream.ReadUInt32();
				role.submit = stream.ReadUInt32();
				role.gold = stream.ReadInt32();
				role.mvp = stream.ReadByte();
				this.roles[i] = role;
			}
		}

		public class RoleInfo
		{
			public uint roleId;
			public uint force;
			public uint heroId;
			public uint skinId;
			public uint badgeId;
			public uint kill;
			public uint carry;
			public uint submit;
			public int gold;
			public byte mvp;
		}
	}
}
