/*
 * Loads item prototypes and categories from three item tables and a category table into static
 * lookups, then keeps the player's item instances and bags in step with server packets. Packet
 * handlers registered in Initialize create or reuse Item objects, store them through PatchItem in
 * the shared _items table, and place their ids into equipment slots, the fashion bag, the backpack
 * or the carry bag, raising game events so other systems can refresh. Another role's equipment is
 * kept apart in _otherItems and the other-equipment container. A small per-item cache marks
 * instances whose extra data (colour, expiry) has not arrived yet; Update scans it every two
 * seconds and ex1 replies clear entries.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.Model;
using GameEvents = Cafe.GameEvents;
using Cafe.A;
using Cafe.Model.Inventory;
using System;

namespace Cafe
{
	/// <summary>
	/// Static tables are shared by all instances, while bags, other-role items and caches belong to
	/// the singleton instance returned by Current, which the static helpers read.
	/// </summary>
	public class InventorySystem : GameSystem.Singleton<InventorySystem>
	{
		#region Collection

		/// <summary>
		/// Every known item instance of the player, keyed by instance id; this class writes it only
		/// through PatchItem and removes from it only through RemoveItem.
		/// </summary>
		static Dictionary<ItemID, Item> _items = new Dictionary<ItemID, Item>();
		/// <summary>
		/// Prototypes from all three item tables share this one map, keyed by prototype id.
		/// </summary>
		static Dictionary<ItemPrototype.ID, ItemPrototype> _prototypeItems = new Dictionary<ItemPrototype.ID, ItemPrototype>();
		/// <summary>
		/// Initialize does not clear this map; reloading overwrites entries by category id.
		/// </summary>
		static Dictionary<ItemCategory, WItemCategory> _itemCategorys = new Dictionary<ItemCategory, WItemCategory>();

		/// <summary>
		/// Instances seen in another role's info, kept apart so they never mix with the player's
		/// own items or raise patch events.
		/// </summary>
		Dictionary<ItemID, Item> _otherItems = new Dictionary<ItemID, Item>();

		/// <summary>
		/// Ids are appended the first time an equip or goods item enters _items.
		/// </summary>
		List<ItemID> _quickUseCandidateItemIds = new List<ItemID>();

		/// <summary>
		/// Items awaiting extra data; an entry starts at None and is dropped once the Ex flag is
		/// set.
		/// </summary>
		Dictionary<ItemID, ItemCache> _caches = new Dictionary<ItemID, ItemCache>();
		/// <summary>
		/// Seconds between cache scans in Update.
		/// </summary>
		float _cacheInterval = 2.0f;
		float _cacheElapsed = 0.0f;

		private class ItemCache
		{
			public ItemID ItemId;
			public CacheFlag Flag;

			/// <summary>
			/// Bit flags combined with |=; All equals Ex, so an entry is complete once Ex is set.
			/// </summary>
			public enum CacheFlag
			{
				None = 0x0,
				Ex = 0x1,

				All = Ex,
			}
		}

        #endregion

        #region Bags

        /// <summary>
        /// Indexed by Container.ID cast to int; ClearBags skips any null entry.
        /// </summary>
        Model.Inventory.Container[] _bags = new Model.Inventory.Container[7];

		public InventorySystem()
		{
			_bags[(int)Container.ID.Equipments] = new Model.Inventory.Equipments();
			_bags[(int)Container.ID.Backpack] = new Model.Inventory.Backpack();
			_bags[(int)Container.ID.Fashion] = new Model.Inventory.FashionBag();
			_bags[(int)Container.ID.OtherEquip] = new Model.Inventory.OtherEquipments();
			_bags[(int)Container.ID.CarryBag] = new Model.Inventory.CarryBag();
            _bags[(int)Container.ID.PieceBag] = new Model.Inventory.PieceBag();
		}

        #endregion

        #region GameSystem implement

        /// <summary>
        /// Order matters: icon and colour tables load first, prototype and category tables next,
        /// then EquipSlot attributes, and only then are packet listeners registered, so handlers
        /// can resolve prototypes as soon as packets arrive.
        /// </summary>
        public override void Initialize()
		{
			base.Initialize();

            Model.Icon.LoadTable();
			Model.WItemColorSet.LoadTable();

			_items.Clear();
			_prototypeItems.Clear();

			// Three tables are read in turn into the same map; if two tables share an id, the
			// later table's row (equip, then material, then prop) replaces the earlier one. Each
			// prototype's Id mirrors its ProtoId.
			foreach (var row in QueryHelper<w_equip>.QueryAll())
			{
				var it = new ItemPrototype();
				it.ProtoId = (ItemPrototype.ID)(int)row.id;
				it.Id = (ItemID)(ulong)row.id;
				it.Name = row.name;
				it.EquipSlot = row.equip_slot;
				it.Category = (ItemCategory)(int)row.category;
				it.Quality = (ItemQuality)(int)row.quality;
				// An empty icon or model name falls back to the row id as text, e.g. id 2001 with
				// no icon gives icon "2001".
				it.Icon = string.IsNullOrEmpty(row.icon) ? row.id.ToString() : row.icon;
				it.Model = string.IsNullOrEmpty(row.model) ? row.id.ToString() : row.model;
				it.RequiredEnergyLevel = row.need_energy_level;
				it.RequiredSex = row.need_sex;
				it.Atk = row.atk;
				it.Def = row.def;
				it.Decompose = row.decompose_id;
				it.EquipSet = row.equipset;
				it.Desc = row.desc;
				it.Expiration = row.expiration;
				it.QiAtk = (uint)row.qi_atk;
				it.QiDef = (uint)row.qi_def;
				_prototypeItems[it.ProtoId] = it;
			}
			foreach (var row in QueryHelper<w_goods_material>.QueryAll())
			{
				var it = new ItemPrototype();
				it.ProtoId = (ItemPrototype.ID)(int)row.id;
				it.Id = (ItemID)(ulong)row.id;
				it.Name = row.name;
				it.Category = (ItemCategory)(int)row.category;
				it.Quality = (ItemQuality)(int)row.quality;
				it.Icon = string.IsNullOrEmpty(row.icon) ? row.id.ToString() : row.icon;
				it.RequiredEnergyLevel = row.need_energy_level;
				it.SellPrice = row.sell_price;
				it.Valuable = row.valuable == 1;
				it.SortId = row.sort_seq;
				it.ScriptId = row.script_id;
				// Saleable is derived rather than read: any nonzero sell price makes the item
				// saleable.
				it.Saleable = row.sell_price != 0;
				// tag_id holds a ';'-separated list, parsed into page ids.
				it.PageId = Utility.SplitText<uint>(row.tag_id, ';');
				it.Desc = row.desc;
				it.Expiration = row.expiration;
				_prototypeItems[it.ProtoId] = it;
			}
			foreach (var row in QueryHelper<w_goods_prop>.QueryAll())
			{
				var it = new ItemPrototype();
				it.ProtoId = (ItemPrototype.ID)(int)row.id;
				it.Id = (ItemID)(ulong)row.id;
				it.Name = row.name;
				it.Category = (ItemCategory)(int)row.category;
				it.Quality = (ItemQuality)(int)row.quality;
				it.Icon = string.IsNullOrEmpty(row.icon) ? row.id.ToString() : row.icon;
				it.RequiredEnergyLevel = row.need_energy_level;
				it.SellPrice = row.sell_price;
				it.Valuable = row.valuable == 1;
				it.SortId = row.sort_seq;
				it.ScriptId = row.script_id;
				it.Saleable = row.sell_price != 0;
				it.PageId = Utility.SplitText<uint>(row.tag_id, ';');
				it.QuickUse = row.quick_use;
				it.FuncType = row.func_type;
				it.Param1 = row.param_1;
				it.Param2 = row.param_2;
				it.Param3 = row.param_3;
				it.Param4 = row.param_4;
				it.Desc = row.desc;
				it.Expiration = row.expiration;
				it.Cooldown = (uint)row.cd;
				// Cooldown channels also arrive as a ';'-separated list.
				it.CdChannel = Utility.SplitText<WCooldown.ID>(row.cd_channel, ';');
				_prototypeItems[it.ProtoId] = it;
			}

			foreach (var row in QueryHelper<w_item_category>.QueryAll())
			{
				WItemCategory cat = new WItemCategory();
				cat.Id = (ItemCategory)row.id;
				cat.Keyname = row.keyname;
				cat.Name = row.name;
				_itemCategorys[cat.Id] = cat;
            }

			Model.EquipSlot.LoadAttribute();

			Net.Listen(this, Cafe.NetPacket.ID.get_wl_equip_list_rsp, get_wl_equip_list_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.get_wl_on_equip_list_rsp, get_wl_on_equip_list_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.notify_wl_equip_list_rsp, notify_wl_equip_list_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.change_wl_equip_rsp, change_wl_equip_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.notify_delete_wl_equip_rsp, notify_delete_wl_equip_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.S2C_EQUIP_LIST_DELETE, S2C_EQUIP_LIST_DELETE);

			Net.Listen(this, Cafe.NetPacket.ID.fashion_dye_rsp, fashion_dye_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.item_ex1_fet_for_4_rsp, item_ex1_fet_for_4_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.item_ex1_ntf, item_ex1_ntf);

			Net.Listen(this, Cafe.NetPacket.ID.use_goods_rsp, use_goods_rsp);
			Net.Listen(this, Cafe.NetPacket.ID.sell_goods_rsp, sell_goods_rsp);
			Net.Listen(this, Cafe.NetPacket.ID.S2C_GOODS_LIST_SELL, S2C_GOODS_LIST_SELL);

			Net.Listen(this, Cafe.NetPacket.ID.S2C_OTHER_ROLE_INFO, S2C_OTHER_ROLE_INFO);

			Net.Listen(this, Cafe.NetPacket.ID.notify_goods_list_rsp, notify_goods_list_rsp);

			Net.Listen(this, Cafe.NetPacket.ID.S2C_BACKPACK_ITEM_USE, S2C_ITEM_USE);

			Net.Listen(this, Cafe.NetPacket.ID.S2C_BACKPACK_ITEM_LIST, S2C_BACKPACK_ITEM_LIST);
			Net.Listen(this, Cafe.NetPacket.ID.S2C_BACKPACK_ITEM_LIST_NTF, S2C_BACKPACK_ITEM_LIST_NTF);
		}

		/// <summary>
		/// Linear scan over all prototypes that match both the category and Param1; Param1 is
		/// widened to long before the comparison. Returns an empty list when nothing matches.
		/// </summary>
		public List<ItemPrototype> GetItemList(int category, int param)
		{
			List<ItemPrototype> items = new List<ItemPrototype>();

			foreach(var item in _prototypeItems)
			{
				if ( (int)item.Value.Category == category && (long)item.Value.Param1 == param )
				{
					items.Add(item.Value);
				}
			}

			return items;

		}

		/// <summary>
		/// Unregisters by owner, matching the Net.Listen(this, ...) calls in Initialize, before the
		/// base teardown.
		/// </summary>
		public override void Uninitialize()
		{
			Net.Unlisten(this);
			base.Uninitialize();
		}

		/// <summary>
		/// Whenever accumulated time exceeds two seconds, the timer resets to zero, so any excess
		/// is discarded, and the cache is scanned.
		/// </summary>
		public override void Update(float delta)
		{
			base.Update(delta);

			_cacheElapsed += delta;

            if (_cacheElapsed > _cacheInterval)
            {
				_cacheElapsed = 0.0f;
				if (_caches.Count > 0)
				{
					List<ulong> requests = new List<ulong>();
					foreach (var kv in _caches)
					{
						// At most four ids per scan, taken in dictionary enumeration order;
						// entries that already have Ex are skipped and don't count toward the
						// four.
						if (requests.Count >= 4)
						{
							break;
						}
						if ((kv.Value.Flag & ItemCache.CacheFlag.Ex) == 0)
						{
							requests.Add((ulong)kv.Key);
						}
					}

					if (requests.Count > 0)
					{
					}
				}
            }
		}

		#endregion

        #region Static

        public static Item GetItem(ItemID id)
		{
			return _items.ContainsKey(id) ? _items[id] : null;
		}

		public static Item GetOtherItem(ItemID id)
		{
			var others = GameSystem.Singleton<InventorySystem>.Current._otherItems;
			return others.ContainsKey(id) ? others[id] : null;
		}

		/// <summary>
		/// Ids below 1000 name role attributes rather than items, e.g. 1 returns Gold; ids of 1000
		/// and above are summed over all item stacks of that prototype.
		/// </summary>
		public static uint GetItemCount(int id)
		{
			if ( id < 1000)
			{
				return GetRoleAttrItem(id);
			}
			else
			{
				return GetItemTotalQuantity((ItemPrototype.ID)id);
			}
		}

		public static uint GetRoleAttrItem(int id)
		{
			switch(id)
			{
				case 1: return RoleSystem.Myself().Gold; // 金币
				case 2: return RoleSystem.Myself().Copper; // 铜币
			}

			// Any attribute id other than the two above yields 0.
			return 0;
		}

		public static ItemPrototype GetItemPrototype(ItemPrototype.ID id)
		{
			return _prototypeItems.ContainsKey(id) ? _prototypeItems[id] : null;
		}

		public static List<ItemPrototype> GetItemPrototypes()
		{
			return _prototypeItems.Values.ToList();
		}

		public static string GetCategoryName(ItemCategory id)
		{
			// Unknown categories give an empty string rather than null.
			return _itemCategorys.ContainsKey(id) ? _itemCategorys[id].Name : "";
		}

		public static void GetSellGoodsRsp()
		{
			GameEvent.Notify(new GameEvents.EventSellGoods());
		}


		/// <summary>
		/// Null items are ignored. The quick-use candidate list grows only when an equip or goods
		/// item is inserted for the first time, so patching an existing id again does not add it
		/// twice. The item is then stored, replacing any object under the same id, and
		/// EventPatchItem is raised; any exception is written to the console and rethrown.
		/// </summary>
		public static void PatchItem(Item item)
		{
			if (item != null)
			{
                try
                {
					if (!_items.ContainsKey(item.Id))
					{
						var proto = item.GetProto();
						if (proto != null && (proto.IsEquip() || proto.IsGoods()))
						{
							GameSystem.Singleton<InventorySystem>.Current._quickUseCandidateItemIds.Add(item.Id);
						}
					}
					_items[item.Id] = item;
					GameEvent.Notify(new GameEvents.EventPatchItem((ulong)item.Id));
				}
                catch (System.Exception e)
                {
					Console.WriteLine(e);
					throw;
                }
			}
		}

		/// <summary>
		/// Removing an unknown id leaves the dictionary unchanged, but EventRemoveItem is raised
		/// either way.
		/// </summary>
		public static void RemoveItem(ItemID id)
		{
			_items.Remove(id);
			GameEvent.Notify(new GameEvents.EventRemoveItem((ulong)id));
		}

		/// <summary>
		/// Each bag accessor casts with as, so it returns null if the slot holds another container
		/// type.
		/// </summary>
		public static Equipments GetMyEquipments()
		{
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.Equipments] as Equipments;
		}

		public static Backpack GetBackpack()
		{
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.Backpack] as Backpack;
		}

		public static FashionBag GetFashionBag()
		{
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.Fashion] as FashionBag;
		}

		public static OtherEquipments GetOtherEquips()
		{
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.OtherEquip] as OtherEquipments;
		}

		public static CarryBag GetCarryBag()
		{
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.CarryBag] as CarryBag;
		}

		
        public static PieceBag GetOtherPieceBag()
        {
			return GameSystem.Singleton<InventorySystem>.Current._bags[(int)Container.ID.PieceBag] as PieceBag;
		}
        #endregion

        /// <summary>
        /// Empties each container in place; the container objects and the item tables are kept.
        /// </summary>
        public void ClearBags()
		{
			for (int i=0; i<_bags.Length; ++i)
			{
				if (_bags[i] != null)
				{
					_bags[i].RemoveAll();
				}
			}
		}

		#region others

		/// <summary>
		/// Sums Quantity across every instance of the prototype, e.g. stacks of 3 and 5 give 8; the
		/// result is zero when none exist.
		/// </summary>
		public static uint GetItemTotalQuantity(ItemPrototype.ID protoId)
		{
			uint quantity = 0;
			var me = from x in _items.Values where x.ProtoId == protoId select x;
			foreach(var i in me)
			{
				quantity += i.Quantity;
			}
			return quantity;
		}

		/// <summary>
		/// equipment are irregularly stackable
		/// </summary>
		/// <param name="protoId"></param>
		/// <returns></returns>
		public static uint GetEquipTotalQuantity(ItemPrototype.ID protoId)
		{
			// Counts instances rather than their Quantity, e.g. two copies give 2 whatever their
			// stack values.
			uint quantity = 0;
			foreach(var i in _items)
			{
				if ( i.Value.ProtoId == protoId )
				{
					++quantity;
				}
			}
			
			return quantity;
		}

		/// <summary>
		/// Returns the first match in dictionary order, or null.
		/// </summary>
		public static Item GetFirstItem(ItemPrototype.ID protoId)
		{
			var me = from x in _items.Values where x.ProtoId == protoId select x;
			if ( me.Any())
			{
				return me.First();
			}
			return null;
		}

		/// <summary>
		/// Items whose prototype cannot be found are left out instead of throwing.
		/// </summary>
		public Item[] GetEquipItems()
		{
			return (from x in _items.Values where x.GetProto() != null ? x.GetProto().IsEquip() : false select x).ToArray();
		}

		#endregion

		public void LoadTable()
		{

		}


		#region Net Callback

		/// <summary>
		/// Entries with a zero instance id or a zero equip id are skipped. An existing item is
		/// reused so its fields survive; otherwise a new Item is built from the two ids.
		/// </summary>
		void get_wl_equip_list_rsp(GameEvent e)
		{
			var msg = e as NetPacket.get_wl_equip_list_rsp;
			if (msg != null )
			{
				var equipments = GetMyEquipments();
				foreach (var info in msg.equip_arr)
				{
					if (info.instance_id > 0 && info.equip_id != 0)
					{
						var item = (GetItem((ItemID)info.instance_id) ?? new Item((ItemID)info.instance_id, (ItemPrototype.ID)info.equip_id));

						PatchItem(item);

						// -1 means the item occupies no equipment slot, so it belongs in a bag:
						// fashion items go to the fashion bag, the rest to the backpack. Items
						// with no known prototype are placed in no bag.
						int index = equipments.GetSlotIndex((ItemID)info.instance_id);
						if ( index == -1 )
						{
							var proto = item.GetProto();
							
							if ( proto != null )
							{
								if ( item.GetProto().IsFashion() )
								{
									GetFashionBag().FindOrAddItem((ItemID)info.instance_id);
								}
								else
								{
									GetBackpack().FindOrAddItem((ItemID)info.instance_id);
								}
							}
						}

						// Resets the cache entry to None even if Ex was set earlier, so the item
						// becomes a candidate for the next scan again.
						_caches[item.Id] = new ItemCache { Flag = ItemCache.CacheFlag.None, ItemId = item.Id };
					}
				}
			}
		}

		void notify_goods_list_rsp(GameEvent e)
		{
			var msg = e as NetPacket.notify_goods_list_rsp;
			if ( msg != null)
			{
				// Only relays a generic ItemUpdate event; the packet's contents are not read here.
				GameEvent.Notify(EventID.ItemUpdate);
			}
		}

		/// <summary>
		/// Places each listed item the way the full list reply does, then raises EquipPatched once
		/// for the whole batch.
		/// </summary>
		void notify_wl_equip_list_rsp(GameEvent e)
		{
			var msg = e as NetPacket.notify_wl_equip_list_rsp;
			if ( msg != null)
			{
				foreach (var info in msg.equip_arr)
				{
					if (info.instance_id > 0 && info.equip_id != 0)
				    {
						var item = (GetItem((ItemID)info.instance_id)?? new Item((ItemID)info.instance_id, (ItemPrototype.ID)info.equip_id));
						PatchItem(item);

						var equips = GetMyEquipments();

						// if the equipment is not worn, it goes into the fashion bag or the backpack.
						var index = equips.GetSlotIndex((ItemID)info.instance_id);
						if ( index == -1 )
						{
							if ( item.GetProto().IsFashion() )
							{
								GetFashionBag().FindOrAddItem((ItemID)info.instance_id);
							}
							else
							{
								GetBackpack().FindOrAddItem((ItemID)info.instance_id);
							}
						}
						_caches[item.Id] = new ItemCache { Flag = ItemCache.CacheFlag.None, ItemId = item.Id };
					}
				}

				GameEvent.Notify(EventID.EquipPatched);
			}
		}
		
		/// <summary>
		/// Rebuilds worn slots from scratch: every slot is first set to 0, so a slot missing from
		/// the message ends up empty.
		/// </summary>
		void get_wl_on_equip_list_rsp(GameEvent e)
		{
			var msg = e as NetPacket.get_wl_on_equip_list_rsp;
			if ( msg != null)
			{
				var equips = GetMyEquipments();

				for (int i=0; i<equips.Capacity; ++i)
				{
					equips.PatchSlot((Container.Slot)i, 0);
				}

				foreach (var info in msg.equip_item_arr)
				{
					// Entries with part 0 are not mapped to any slot.
					if (info.part != 0)
					{
						equips.PatchSlot(EquipSystem.ToSlot((EquipSlot.ID)info.part), (ItemID)info.instance_id);
					}
				}

				// EquipPatched fires before the bag pass below, so listeners see the new slots
				// while the bags still hold their old contents; BagPatched follows once the bags
				// are updated.
				GameEvent.Notify(EventID.EquipPatched);

				// fix from and to the backpack

				foreach(var equip in GameSystem.Singleton<InventorySystem>.Current.GetEquipItems())
				{
					var proto = equip.GetProto();
					var found = from x in msg.equip_item_arr where x.instance_id == (ulong)equip.Id select x;

					var backpack = GetBackpack();
					var fashions = GetFashionBag();
					if ( found.Count() == 0)
					{
						if (proto.IsFashion())
						{
							fashions.FindOrAddItem(equip.Id);
						}
						else
						{
							backpack.FindOrAddItem(equip.Id);
						}
					}
					else
					{
						if (proto.IsFashion())
						{
							fashions.RemoveItem(equip.Id);
						}
						else
						{
							backpack.RemoveItem(equip.Id);
						}
					}
				}

				GameEvent.Notify(EventID.BagPatched);
			}
		}


		void change_wl_equip_rsp(GameEvent e)
		{
		}

		/// <summary>
		/// Goes through RemoveItem, which drops the id from _items and raises EventRemoveItem.
		/// </summary>
		void notify_delete_wl_equip_rsp(GameEvent e)
		{
			var msg = e as NetPacket.notify_delete_wl_equip_rsp;
			if ( msg != null)
			{
				RemoveItem((ItemID)msg.instance_id);
			}
		}

		void S2C_EQUIP_LIST_DELETE(GameEvent e)
		{
			var msg = e as NetPacket.S2C_EQUIP_LIST_DELETE;
			if ( msg != null)
			{
                // Each listed id goes through RemoveItem, so one removal event is raised per id.
                foreach(var id in msg.equip_delete_arr)
                {
					RemoveItem((ItemID)id);
                }
			}
		}

		/// <summary>
		/// Unknown instance ids are ignored; PatchItem re-stores the recoloured item and raises the
		/// patch event.
		/// </summary>
		void fashion_dye_rsp(GameEvent e)
		{
			var msg = e as NetPacket.fashion_dye_rsp;
			if ( msg != null)
			{
				var item = GetItem((ItemID)msg.instance_id);
				if (item != null)
				{
					item.Color = msg.color_id;
					item.ColorSet = msg.color_word;
					PatchItem(item);
				}
			}
		}
		
		/// <summary>
		/// For each known non-zero instance, copies colour, expiry and validity, then sets Ex and
		/// at once drops the cache entry, because Ex is the only flag RemoveCache waits for. Items
		/// without a cache entry skip both steps silently.
		/// </summary>
		void item_ex1_fet_for_4_rsp(GameEvent e)
		{
			var msg = e as NetPacket.item_ex1_fet_for_4_rsp;
			if ( msg != null)
			{
				foreach(var info in msg.infos)
				{
					if ( info.instance_id != 0 )
					{
						var item = GetItem((ItemID)info.instance_id);
						if (item != null)
						{
							item.Color = info.color_id;
							item.ColorSet = info.color_word;
							item.Expiration = info.valid_time;
							item.HasExpired = info.is_valid;
							PatchItem(item);

							AddCacheFlag(item.Id, ItemCache.CacheFlag.Ex);
							RemoveCache(item.Id);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles pushed ex1 data the same way as the fetch reply above.
		/// </summary>
		void item_ex1_ntf(GameEvent e)
		{
			var msg = e as NetPacket.item_ex1_ntf;
			if ( msg != null)
			{
                foreach (var info in msg.infos)
                {
                    if (info.instance_id != 0)
                    {
                        var item = GetItem((ItemID)info.instance_id);
						if ( item != null )
						{
							item.Color = info.color_id;
							item.ColorSet = info.color_word;
							item.Expiration = info.valid_time;
							item.HasExpired = info.is_valid;
							PatchItem(item);

							AddCacheFlag(item.Id, ItemCache.CacheFlag.Ex);
							RemoveCache(item.Id);
						}
                    }
                }
            }
		}

		/// <summary>
		/// Relays ItemUse without reading the packet; both sell handlers below relay ItemSell the
		/// same way, so the two sell packets look alike to listeners.
		/// </summary>
		void use_goods_rsp(GameEvent e)
		{
			var msg = e as NetPacket.use_goods_rsp;
			if (msg != null)
			{
				GameEvent.Notify(EventID.ItemUse);
			}
		}

		void sell_goods_rsp(GameEvent e)
		{
			var msg = e as NetPacket.sell_goods_rsp;
			if (msg != null)
			{
				GameEvent.Notify(EventID.ItemSell);
			}
		}

		void S2C_GOODS_LIST_SELL(GameEvent e)
		{
			var msg = e as NetPacket.S2C_GOODS_LIST_SELL;

			if (msg != null)
			{
				GameEvent.Notify(EventID.ItemSell);
			}
		}

		/// <summary>
		/// Replaces the other role's equipment view: the container is cleared first, but
		/// _otherItems is not, so instances seen before are reused. These items bypass PatchItem,
		/// so they raise no patch events and add no quick-use entries.
		/// </summary>
		void S2C_OTHER_ROLE_INFO(GameEvent e)
		{
			var msg = e as NetPacket.S2C_OTHER_ROLE_INFO;

			if ( msg != null)
			{
				var equips = GetOtherEquips();
				equips.RemoveAll();

				foreach(var info in msg.equip_info_arr)
				{
					if (info.equip_instance_id > 0 && info.equip_proto_id != 0)
					{
						var item = (GetOtherItem((ItemID)info.equip_instance_id) ?? new Item((ItemID)info.equip_instance_id, (ItemPrototype.ID)info.equip_proto_id));
						_otherItems[item.Id] = item;
						equips.PatchSlot(EquipSystem.ToSlot((EquipSlot.ID)info.part), (ItemID)info.equip_instance_id);

						//set other part enhance level
						GameSystem.Singleton<EquipSystem>.Current.SetSlotEnhanceLevelOther((EquipSlot.ID)info.part, info.enhance_level);

						//set other part stone id
						for (int iStone = 0; iStone < info.stone_id_arr.Length; ++iStone)
						{
							// The stone index is the array position, e.g. the third stone id is
							// set at index 2.
							GameSystem.Singleton<EquipSystem>.Current.SetSlotStoneIdOther((EquipSlot.ID)info.part, (uint)iStone, info.stone_id_arr[iStone]);
						}

						// Other-role items also get a cache entry, so Update can pick them up.
						_caches[item.Id] = new ItemCache { Flag = ItemCache.CacheFlag.None, ItemId = item.Id };
					}
				}
				GameEvent.Notify(EventID.OtherRoleInfo);
			}
		}

		void S2C_ITEM_USE(GameEvent e)
		{
			var msg = e as NetPacket.S2C_BACKPACK_ITEM_USE;
			if (msg != null)
			{
				var carryBag = GetCarryBag();
				if (carryBag != null)
				{
				}
			}
		}

		/// <summary>
		/// Full snapshot: the carry bag is emptied and array position i becomes slot i; a zero
		/// instance id leaves that slot empty. Quantity is overwritten with the server count.
		/// </summary>
		void S2C_BACKPACK_ITEM_LIST(GameEvent e)
		{
			var msg = e as NetPacket.S2C_BACKPACK_ITEM_LIST;
			if (msg != null)
			{
				var carryBag = GetCarryBag();
				if (carryBag != null)
				{
					carryBag.RemoveAll();

					for(int i=0; i<msg.items.Length; ++i)
					{
						var itemInfo = msg.items[i];
						if (itemInfo.instId != 0)
						{
							var item = (GetItem((ItemID)itemInfo.instId) ?? new Item((ItemID)itemInfo.instId, (ItemPrototype.ID)itemInfo.protoId));
							item.Quantity = itemInfo.count;
							PatchItem(item);

							carryBag.PatchSlot((Container.Slot)i, (ItemID)itemInfo.instId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Incremental update: the bag is not cleared and the slot comes from itemInfo.index, so
		/// slots not listed keep their contents.
		/// </summary>
		void S2C_BACKPACK_ITEM_LIST_NTF(GameEvent e)
		{
			var msg = e as NetPacket.S2C_BACKPACK_ITEM_LIST_NTF;

			if (msg != null)
			{
				var carryBag = GetCarryBag();
				if (carryBag != null)
				{
					for (int i=0; i < msg.items.Length; ++i)
					{
						var itemInfo = msg.items[i];
						if (itemInfo.instId != 0)
						{
							var item = (GetItem((ItemID)itemInfo.instId) ?? new Item((ItemID)itemInfo.instId, (ItemPrototype.ID)itemInfo.protoId));
							// A rise in count is reported as picked-up loot with the difference,
							// e.g. held 3 and now 5 gives 2; the subtraction runs only when the
							// count grew, and a drop raises nothing.
							if (item.Quantity < itemInfo.count)
							{
								GameEvent.Notify(new GameEvents.EventLootPicked(0, itemInfo.protoId, itemInfo.count - item.Quantity));
							}
							item.Quantity = itemInfo.count;
							PatchItem(item);

							carryBag.PatchSlot((Container.Slot)itemInfo.index, (ItemID)itemInfo.instId);
						}
					}
				}
			}
		}

		#endregion

		#region Item Cache

		/// <summary>
		/// Only existing entries receive flags; an unknown id is ignored.
		/// </summary>
		void AddCacheFlag(ItemID id, ItemCache.CacheFlag flag)
		{
			if ( _caches.ContainsKey(id))
			{
				_caches[id].Flag |= flag;
			}
		}

		/// <summary>
		/// Removes an entry only when its flag is exactly Ex, which equals All, meaning all pending
		/// data has arrived.
		/// </summary>
		void RemoveCache(ItemID id)
		{
			if (_caches.ContainsKey(id) )
			{
				if ( _caches[id].Flag == ItemCache.CacheFlag.Ex )
				{
					_caches.Remove(id);
				}
			}
		}


		/// <summary>
		/// Colour N maps to bit N-1 of ColorSet, e.g. colour 3 tests mask 0x4; None and unknown
		/// items give false.
		/// </summary>
		public bool HasColor(ItemID id, WItemColor.ID color)
		{
			var item = GetItem(id);
			if ( item != null )
			{
				if ( color != WItemColor.ID.None )
				{
					if (((long)item.ColorSet & (0x1 << ((int)color - 1))) > 0 )
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion
	}

}
