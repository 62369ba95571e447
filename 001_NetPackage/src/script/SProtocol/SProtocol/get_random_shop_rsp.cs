/*
 * Decodes a c_random_shop_item and applies it to the matching shop model. It fetches or creates
 * the shop, sets the refresh time and count, replaces all merchandise with one entry per grid
 * slot, stores the shop back in RandomShopSystem and raises EventShopReferesh.
 */
using Cafe.Core;

namespace Cafe.NetPacket
{
    public class get_random_shop_rsp : Packet
    {
        public get_random_shop_rsp(byte[] data)
            : base(ID.get_random_shop_rsp, data)
        {
            int offset = 0;
            c_random_shop_item item = new c_random_shop_item(data, ref offset);
            
            Model.Shop shop = RandomShopSystem.GetShop((Model.Shop.ID)item.shop_type);
			// An unknown shop type gets a fresh Shop carrying that Id instead of being dropped.
			if (shop == null)
			{
				shop = new Model.Shop()
				{
					Id = (Model.Shop.ID)item.shop_type,
				};
			}

			shop.NextRefreshTime = Utility.FromCTime(item.next_refresh_time);
			shop.RefreshCount = (int)item.refresh_cnt;
			// Clearing first means merchandise from an earlier reply does not linger past this
			// one.
			shop.ClearMerchandises();

            for (int i = 0; i < item.grid_arr.Length; i++)
            {
				// Slots are numbered from 1: grid_arr[0] becomes merchandise 1, and grid_arr[2]
				// becomes 3.
				shop.PatchMerchandise(i + 1, new Model.ShopMerchandise()
				{
					Id = (Model.ShopMerchandise.ID)(i + 1),
                    ProtoId = (Model.ShopMerchandisePrototype.ID)item.grid_arr[i].random_id,
					Stock = (int)item.grid_arr[i].buy_times,
				});
			}
			RandomShopSystem.PatchShop(shop);
			GameEvent.Notify(new GameEvents.EventShopReferesh((int)item.shop_type));
		}
    }
}
