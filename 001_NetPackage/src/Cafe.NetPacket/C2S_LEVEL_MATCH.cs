/*
 * Serializes a level-match request as level, hero and skin ids, followed by exactly three item
 * slots of id and count, whatever the length of the items array.
 */
using System;

using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_LEVEL_MATCH : RequestStream
	{
		public C2S_LEVEL_MATCH(uint levelId, uint heroId, uint skinId, Item[] items) : base(ID.C2S_LEVEL_MATCH)
		{
			this.Write(levelId);
			this.Write(heroId);
			this.Write(skinId);
			// Extra items are dropped. For example, passing five items sends only items 0 to 2.
			int count = Math.Min(items.Length, 3);
			for (int i = 0; i < count; ++i)
			{
				Item item = items[i];
				this.Write(item.id);
				this.Write(item.count);
			}
			// Pads the unused slots with zero id and count. With one item, slots 1 and 2 are
			// zeros.
			for (int i = count; i < 3; ++i)
			{
				this.Write(0);
				this.Write(0);
			}
		}

		public struct Item
		{
			public uint id;
			public uint count;
		}
	}
}
