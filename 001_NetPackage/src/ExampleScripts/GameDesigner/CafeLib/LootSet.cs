/*
 * Caches loot tables from the w_loot table in a static dictionary keyed by loot id. Each row has
 * 50 fixed column triples of item id, count and rate. LoadTable keeps only the triples with a
 * nonzero item id, in column order, so a row filled in columns 1, 2 and 7 gives a three-entry
 * LootItems list. LoadTable clears the cache first, so each call replaces every entry. RandomCnt
 * and Rate are stored as read and not used here.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class WLoot
    {
        /// <summary>
        /// One possible drop: an item id, count and rate copied straight from a table triple.
        /// </summary>
        public class LootItem
        {
            public uint Id { get; set; }
            public uint Cnt { get; set; }
            public uint Rate { get; set; }
        }

        public uint Id { get; set; }
        public uint RandomCnt { get; set; }
        public List<WLoot.LootItem> LootItems { get; set; }

        /// <summary>
        /// LootItems starts empty rather than null, so a loot whose 50 triples are all empty still
        /// has a usable list.
        /// </summary>
        public WLoot()
        {
            this.LootItems = new List<WLoot.LootItem>();
        }
    }

    public class LootSet
    {
        /// <summary>
        /// Shared by all callers and filled only by LoadTable.
        /// </summary>
        private static Dictionary<uint, WLoot> _loots = new Dictionary<uint, WLoot>();

        public static WLoot GetLoot(uint id)
        {
            // Returns null for an unknown id, and for every id before LoadTable has run.
            return _loots.ContainsKey(id) ? _loots[id] : null;
        }

        public static void LoadTable()
        {
            // Clearing first drops any loot whose row has left the table since the last load.
            _loots.Clear();
            List<DB.w_loot> list = DB.QueryHelper<DB.w_loot>.QueryAll();
            foreach (var v in list)
            {
                // The row id, cast to uint, also becomes the dictionary key below.
                WLoot loot = new WLoot() { Id = (uint)v.id, RandomCnt = v.random_cnt };
                AddLootItem(loot, v.id_1, v.cnt_1, v.rate_1);
                AddLootItem(loot, v.id_2, v.cnt_2, v.rate_2);
                AddLootItem(loot, v.id_3, v.cnt_3, v.rate_3);
                AddLootItem(loot, v.id_4, v.cnt_4, v.rate_4);
                AddLootItem(loot, v.id_5, v.cnt_5, v.rate_5);
                AddLootItem(loot, v.id_6, v.cnt_6, v.rate_6);
                AddLootItem(loot, v.id_7, v.cnt_7, v.rate_7);
                AddLootItem(loot, v.id_8, v.cnt_8, v.rate_8);
                AddLootItem(loot, v.id_9, v.cnt_9, v.rate_9);
                AddLootItem(loot, v.id_10, v.cnt_10, v.rate_10);
                AddLootItem(loot, v.id_11, v.cnt_11, v.rate_11);
                AddLootItem(loot, v.id_12, v.cnt_12, v.rate_12);
                AddLootItem(loot, v.id_13, v.cnt_13, v.rate_13);
                AddLootItem(loot, v.id_14, v.cnt_14, v.rate_14);
                AddLootItem(loot, v.id_15, v.cnt_15, v.rate_15);
                AddLootItem(loot, v.id_16, v.cnt_16, v.rate_16);
                AddLootItem(loot, v.id_17, v.cnt_17, v.rate_17);
                AddLootItem(loot, v.id_18, v.cnt_18, v.rate_18);
                AddLootItem(loot, v.id_19, v.cnt_19, v.rate_19);
                AddLootItem(loot, v.id_20, v.cnt_20, v.rate_20);
                AddLootItem(loot, v.id_21, v.cnt_21, v.rate_21);
                AddLootItem(loot, v.id_22, v.cnt_22, v.rate_22);
                AddLootItem(loot, v.id_23, v.cnt_23, v.rate_23);
                AddLootItem(loot, v.id_24, v.cnt_24, v.rate_24);
                AddLootItem(loot, v.id_25, v.cnt_25, v.rate_25);
                AddLootItem(loot, v.id_26, v.cnt_26, v.rate_26);
                AddLootItem(loot, v.id_27, v.cnt_27, v.rate_27);
                AddLootItem(loot, v.id_28, v.cnt_28, v.rate_28);
                AddLootItem(loot, v.id_29, v.cnt_29, v.rate_29);
                AddLootItem(loot, v.id_30, v.cnt_30, v.rate_30);
                AddLootItem(loot, v.id_31, v.cnt_31, v.rate_31);
                AddLootItem(loot, v.id_32, v.cnt_32, v.rate_32);
                AddLootItem(loot, v.id_33, v.cnt_33, v.rate_33);
                AddLootItem(loot, v.id_34, v.cnt_34, v.rate_34);
                AddLootItem(loot, v.id_35, v.cnt_35, v.rate_35);
                AddLootItem(loot, v.id_36, v.cnt_36, v.rate_36);
                AddLootItem(loot, v.id_37, v.cnt_37, v.rate_37);
                AddLootItem(loot, v.id_38, v.cnt_38, v.rate_38);
                AddLootItem(loot, v.id_39, v.cnt_39, v.rate_39);
                AddLootItem(loot, v.id_40, v.cnt_40, v.rate_40);
                AddLootItem(loot, v.id_41, v.cnt_41, v.rate_41);
                AddLootItem(loot, v.id_42, v.cnt_42, v.rate_42);
                AddLootItem(loot, v.id_43, v.cnt_43, v.rate_43);
                AddLootItem(loot, v.id_44, v.cnt_44, v.rate_44);
                AddLootItem(loot, v.id_45, v.cnt_45, v.rate_45);
                AddLootItem(loot, v.id_46, v.cnt_46, v.rate_46);
                AddLootItem(loot, v.id_47, v.cnt_47, v.rate_47);
                AddLootItem(loot, v.id_48, v.cnt_48, v.rate_48);
                AddLootItem(loot, v.id_49, v.cnt_49, v.rate_49);
                AddLootItem(loot, v.id_50, v.cnt_50, v.rate_50);
                // A repeated row id overwrites the earlier loot, so the last such row wins.
                _loots[loot.Id] = loot;
            }
        }

        // 空的物品id表示该格没有掉落
        private static void AddLootItem(WLoot loot, uint id, uint cnt, uint rate)
        {
            // Only the item id marks a slot as used. A triple such as (0, 3, 50) is dropped, while
            // (1001, 0, 0) is kept with zero count and rate.
            if (id != 0)
            {
                loot.LootItems.Add(new WLoot.LootItem() { Id = id, Cnt = cnt, Rate = rate });
            }
        }
    }
}
