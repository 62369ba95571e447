/*
 * Checks mall, fashion-shop and random-shop handling over loopback. Mall shelves and fashion
 * groups are read from the data tables with no server frames, while buying and random-shop
 * contents go through request and response frames. Both tests listen with this as owner and
 * unlisten in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // MallSystem, ShopSystem (fashion shop) and RandomShopSystem, over loopback.
    [Collection("host")]
    public class ShopTests
    {
        [Fact]
        public void MallShelvesComeFromTheTablesAndBuyingIsSentAndAnswered()
        {
            var bought = 0;
            GameEvent.Listen(this, EventID.MallBuyRsp, e => bought++);
            try
            {
                using (var server = Online.InWorld())
                {
                    var mall = GameSystem.Singleton<MallSystem>.Current;
                    // The three names are shelf 60000's goods from the tables, in the order the
                    // shelf returns them.
                    Assert.Equal(new[] { "手雷", "金疮药", "背包扩展券" }, mall.GetShelfItems((MallShelf.ID)60000).Select(s => s.Name));
                    MallSystem.Buy((SellItem.ID)2, 3);
                    // The buy request is the sell-item id 2 and the count 3.
                    Assert.Equal(Online.Body(2u, 3u), server.Sent("C2S_MALL_BUY"));
                    server.Send("S2C_MALL_BUY", Online.Body(2u, 3u));
                    server.Send("mall_buy_rsp", Online.Body(2u, 1u));
                    // Both mall reply frames are sent, and the test waits until MallBuyRsp has
                    // been counted once.
                    Assert.True(Online.Until(() => bought == 1, 5));

                    // the fashion shop lists what is not sold out, by group and priority
                    var shop = GameSystem.Singleton<ShopSystem>.Current;
                    Assert.Equal(new[] { 1u }, shop.GetShopFashionGroups());
                    Assert.Equal("侠客斗笠", shop.GetCurFashion(1, 1).Name);
                    // Fashion 2 is not returned by the shop lookup.
                    Assert.Null(shop.GetShopFashion((WShopFashion.ID)2));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void RandomShopListIsFetchedAndABuyUpdatesTheGridStock()
        {
            var refreshed = new List<int>();
            var updates = new List<(int, int, int)>();
            GameEvent.Listen(this, EventID.ShopRefresh, e => refreshed.Add(e.GetProperty("ShopId").ToInt()));
            GameEvent.Listen(this, EventID.ShopItemUpdate, e => updates.Add((e.GetProperty("ShopId").ToInt(), e.GetProperty("GridId").ToInt(), e.GetProperty("Stock").ToInt())));
            try
            {
                using (var server = Online.InWorld())
                {
                    // {shop, next refresh (unix seconds), refresh count}, then 12 x {merchandise, bought}
                    server.Send("get_random_shop_rsp", Wire.Pad(108, 1u, 1700000000u, 2u, 1u, 0u, 3u, 4u));
                    Assert.True(Online.Until(() => refreshed.Count == 1, 5));
                    var shop = RandomShopSystem.GetShop((Shop.ID)1);
                    // The merchandise count is 2, so the ten zero slots are not counted as goods.
                    Assert.Equal((new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), 2, 2), (shop.NextRefreshTime, shop.RefreshCount, shop.GetMerchandiseNum()));
                    var grenade = RandomShopSystem.GetMerchandisePrototype(shop.GetMerchandise(1).ProtoId);
                    // Merchandise prototype 1 is resolved through the table to item 3001 with max
                    // stock 5 and price 100.
                    Assert.Equal((3001, 5, 100), (grenade.ItemProtoId, grenade.MaxStock, grenade.PriceValue));
                    // The second value of the {3, 4} slot is read as grid 2's Stock.
                    Assert.Equal(((ShopMerchandisePrototype.ID)3, 4), (shop.GetMerchandise(2).ProtoId, shop.GetMerchandise(2).Stock));

                    server.Send("random_shop_buy_rsp", Online.Body(1u, 2u, 5u));
                    Assert.True(Online.Until(() => updates.Count == 1, 5));
                    // The buy response's shop 1, grid 2 and stock 5 are passed into the
                    // ShopItemUpdate event and written to the grid.
                    Assert.Equal((1, 2, 5), updates[0]);
                    Assert.Equal(5, shop.GetMerchandise(2).Stock);
                    // A buy raises no second ShopRefresh.
                    Assert.Equal(new[] { 1 }, refreshed);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }
    }
}
