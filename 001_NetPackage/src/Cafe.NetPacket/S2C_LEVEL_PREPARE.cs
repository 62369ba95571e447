/*
 * Parses the prepare reply (level, hero and skin ids, then three item id and count slots). As a
 * side effect of construction, it also sends a request for the backpack item list.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class S2C_LEVEL_PREPARE : Packet
	{
		public uint levelId;
		public uint heroId;
		public uint skinId;
		public Item[] items = new Item[3];
		public S2C_LEVEL_PREPARE(byte[] data) : base(ID.S2C_LEVEL_PREPARE, data)
		{
			NetStream stream = new NetStream(data);
			this.levelId = stream.ReadUInt32();
			this.heroId = stream.ReadUInt32();
			this.skinId = stream.ReadUInt32();
			for (int i = 0; i < this.items.Length; ++i)
			{
				this.items[i] = new Item
				{
					id = stream.ReadUInt32(),
					count = stream.ReadUInt32(),
				};
			}
			// Runs only after every field has been read, so each successfully parsed prepare reply
			// triggers one backpack list fetch.
			Net.Send(new C2S_BACKPACK_ITEM_LIST_FET());
		}

		public struct Item
		{
			public uint id;
			public uint count;
		}
	}
}
