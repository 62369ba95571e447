/*
 * Keeps two lookups for a shop feature: shops that callers push in or clear, and merchandise
 * prototypes read from the shop goods table when the system initializes. Every public method is
 * static and works on the `Current` instance, so the singleton must exist before any of them is
 * called. Missing keys give null.
 */
using System.Collections.Generic;
using Cafe.Model;

namespace Cafe
{
    public class RandomShopSystem : GameSystem.Singleton<RandomShopSystem>
    {
        public RandomShopSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Merchandise prototypes are ready as soon as initialization finishes, before any shop
            // is patched in.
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

        public static void ClearShops()
        {
            Current._shops.Clear();
        }

        public static void PatchShop(Shop value)
        {
            // Keyed by the shop's own Id, so patching a shop whose Id is already stored replaces
            // the earlier entry instead of adding a second one.
            Current._shops[value.Id] = value;
        }

        public static Shop GetShop(Shop.ID id)
        {
            return Current._shops.ContainsKey(id) ? Current._shops[id] : null;
        }

        public static int GetShopNum()
        {
            return Current._shops.Values.Count;
        }

        public static ShopMerchandisePrototype GetMerchandisePrototype(ShopMerchandisePrototype.ID protoId)
        {
            return Current._merchandiseProtos.ContainsKey(protoId) ? Current._merchandiseProtos[protoId] : null;
        }

        /// <summary>
        /// The prototype dictionary is not cleared first, so calling this again overwrites rows
        /// with matching ids and keeps any ids that are no longer in the table.
        /// </summary>
        public static void LoadTable()
        {
            foreach (var data in DB.QueryHelper<DB.ShopGoodsTable>.QueryAll()) {
                var proto = new ShopMerchandisePrototype() {
                    Id = (ShopMerchandisePrototype.ID)data.id,
                    ItemProtoId = data.goods_id,
                    ItemCount = data.goods_cnt,
                    MaxStock = data.max_buy_times,
                    PriceType = data.price_type,
                    PriceValue = data.price_value,
                };

                Current._merchandiseProtos[proto.Id] = proto;
            }
        }

        /// <summary>
        /// Filled only by PatchShop and emptied only by ClearShops; nothing in this class loads it
        /// from a table.
        /// </summary>
        private Dictionary<Shop.ID, Shop> _shops = new Dictionary<Shop.ID, Shop>();

        private Dictionary<ShopMerchandisePrototype.ID, ShopMerchandisePrototype>
            _merchandiseProtos = new Dictionary<ShopMerchandisePrototype.ID, ShopMerchandisePrototype>();
    }
}
