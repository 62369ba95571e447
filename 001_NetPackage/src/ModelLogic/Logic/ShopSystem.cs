/*
 * Loads w_shop_fashion database rows into shop entries keyed by id, skipping sold-out rows, and
 * answers lookups over them. Both dictionaries start with the same objects. PatchShopFashion can
 * overwrite entries in _shopFashions, which backs the group queries. _shopFashionProtos keeps the
 * loaded entries and backs the item, priority and type queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
	public class ShopSystem :
		GameSystem.Singleton<ShopSystem>
	{
		private Dictionary<WShopFashion.ID, WShopFashion> _shopFashions =
			new Dictionary<WShopFashion.ID, WShopFashion>();

		private Dictionary<WShopFashion.ID, WShopFashion> _shopFashionProtos =
			new Dictionary<WShopFashion.ID, WShopFashion>();


		public ShopSystem()
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			LoadTable();
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
		}

		public override void Update(float delta)
		{
			base.Update(delta);
		}

		public void LoadTable()
		{
			// Clearing first makes a repeated LoadTable replace the entries instead of merging
			// with them.
			_shopFashions.Clear();
			_shopFashionProtos.Clear();

			foreach (w_shop_fashion item in QueryHelper<DB.w_shop_fashion>.QueryAll())
			{
				var shop = new WShopFashion();
				shop.Id = (WShopFashion.ID)item.id;
				shop.Name = item.name;
				shop.Desc = item.desc;
				shop.ItemId = item.item_id;
				shop.ItemCnt = item.item_cnt;
				shop.PriceType = item.price_type;
				shop.PriceValue = item.price_value;
				shop.Group  = item.group;
				shop.Priority = item.priority;
				shop.Soldout = item.soldout;
				shop.Sex = item.sex;
				// Only rows with Soldout 0 are kept. The same object goes into both dictionaries,
				// so changing its fields shows in both.
				if (shop.Soldout == 0)
				{
					_shopFashions[shop.Id] = shop;
					_shopFashionProtos[shop.Id] = shop;					
				}
			}
		}

		public WShopFashion GetShopFashion(WShopFashion.ID id)
		{
			return _shopFashions.ContainsKey(id) ? _shopFashions[id] : null;
		}

		public WShopFashion GetShopFashionProto(WShopFashion.ID id)
		{
			return _shopFashionProtos.ContainsKey(id) ? _shopFashionProtos[id] : null;
		}

		/// <summary>
		/// With no match, FirstOrDefault yields a default pair, so the result is null. If several
		/// entries share an item id, dictionary order decides which one is returned.
		/// </summary>
		public WShopFashion GetShopFashionInfo(UInt32 itemid)
		{
			return _shopFashionProtos.FirstOrDefault (t => t.Value.ItemId == itemid).Value;
		}

		public void PatchShopFashion(WShopFashion value)
		{
            _shopFashions[value.Id] = value;
        }

        public WShopFashion[] GetShopFashions(int group)
        {
            return _shopFashions.Values.Where(x => x.Group == group).ToArray();
        }

        /// <summary>
        /// Type 0 selects priority-0 entries whose item prototype uses equip slot 22; any other
        /// type selects slot 21. Sex must equal sex or be 0. Example: type 3 with sex 1 returns
        /// slot-21 entries whose Sex is 1 or 0.
        /// </summary>
        public WShopFashion[] GetShopFashionsByType(int type,int sex)
        {
            if (type == 0)
                return GetPriorityFashions(0).FindAll(x => (InventorySystem.GetItemPrototype((ItemPrototype.ID)(int)x.ItemId).EquipSlot == 22) && (x.Sex == sex || x.Sex == 0)) .ToArray();
            else
                return GetPriorityFashions(0).FindAll(x => (InventorySystem.GetItemPrototype((ItemPrototype.ID)(int)x.ItemId).EquipSlot == 21) && (x.Sex == sex || x.Sex == 0)).ToArray();
        }

        public WShopFashion GetCurFashion(int group, int priority)
        {
            return GetPriorityFashions(priority).Find(x => x.Group == group);
        }

        public WShopFashion GetFashionInfo(int itemid)
        {
            return _shopFashionProtos.ToList().Find(x => x.Value.ItemId == itemid).Value;
        }

        private List<WShopFashion> GetPriorityFashions(int priority)
        {
            return _shopFashionProtos.Values.Where(x => x.Priority == priority).ToList();
        }

        /// <summary>
        /// Returns the distinct groups from the patched view in ascending order; groups 3, 1, 3
        /// give [1, 3].
        /// </summary>
        public UInt32[] GetShopFashionGroups()
        {
            Dictionary<UInt32, UInt32> d = new Dictionary<uint, uint>();
            foreach (var item in _shopFashions.Values)
            {
                d[item.Group] = item.Group;
            }
            List<UInt32> li = d.Values.ToList();
            li.Sort();
            return li.ToArray();
        }
	}
}
