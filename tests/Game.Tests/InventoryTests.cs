/*
 * Drives InventorySystem from loopback server messages and checks the resulting bags, items and
 * events. Fixed-size list bodies are built with Wire.Pad: each message carries a few real records
 * and is padded to its full record count. Event handlers registered on the test instance collect
 * what the system announces, and each test removes them in finally so they cannot fire during
 * later tests. Every wait goes through Online.Until, because messages are handled after Send
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using Cafe.Model.Inventory;
using Xunit;

namespace Game.Tests
{
    // InventorySystem: the carry bag, goods use and sale, equipment lists and item extra info, over loopback.
    [Collection("host")]
    public class InventoryTests
    {
        /// <summary>
        /// Casts a plain index to the Container.Slot type that GetSlot takes.
        /// </summary>
        static Container.Slot Slot(int i)
        {
            return (Container.Slot)i;
        }

        [Fact]
        public void BagListAndBagNoticesFillTheCarryBagAndReportWhatWasPickedUp()
        {
            // Each LootPicked event is recorded as (prototype, count) so the test can check how
            // much was reported as gained, not only which items.
            var picked = new List<(uint Proto, uint Count)>();
            var dirty = new List<int>();
            GameEvent.Listen(this, EventID.LootPicked, e => picked.Add((((Cafe.GameEvents.EventLootPicked)e).item_id, ((Cafe.GameEvents.EventLootPicked)e).item_cnt)));
            // Only carry-bag slots are recorded; dirty notices for other containers are ignored.
            GameEvent.Listen(this, EventID.ItemSlotDirty, e => { if (e.GetProperty("Bag").ToInt() == (int)Container.ID.CarryBag) dirty.Add(e.GetProperty("SlotIndex").ToInt()); });
            try
            {
                using (var server = Online.InWorld())
                {
                    // 8 x {instance, prototype, count}
                    server.Send("S2C_BACKPACK_ITEM_LIST", Wire.Pad(128, 101ul, 3001u, 2u, 102ul, 3002u, 5u));
                    var bag = InventorySystem.GetCarryBag();
                    // Waits up to 5 s for the list to be applied, which is seen once slot 1 holds
                    // instance 102.
                    Assert.True(Online.Until(() => bag.GetItems(1) == (ItemID)102, 5));
                    Assert.Equal((ItemID)101, bag.GetItems(0));
                    Assert.Equal(((ItemPrototype.ID)3002, 5u), (bag.GetSlot(Slot(1)).ProtoId, bag.GetSlot(Slot(1)).Quantity));
                    // The body holds 8 records of 16 bytes (8 + 4 + 4), which is 128 bytes, but
                    // only two are filled. The zero-padded records do not count as items, so Count
                    // is 2.
                    Assert.Equal(2, bag.Count);

                    // 8 x {slot, instance, prototype, count}: more of an item, and a new one, count as picked up
                    server.Send("S2C_BACKPACK_ITEM_LIST_NTF", Wire.Pad(160, 1u, 102ul, 3002u, 8u, 3u, 103ul, 3003u, 1u));
                    // The notice's records are 20 bytes (4 + 8 + 4 + 4), so 8 of them make 160
                    // bytes. Slot 1 raises instance 102 from 5 to 8, and slot 3 gets a new
                    // instance 103, which brings Count to 3.
                    Assert.True(Online.Until(() => bag.Count == 3, 5));
                    Assert.Equal(8u, InventorySystem.GetItem((ItemID)102).Quantity);
                    Assert.Equal((ItemID)103, bag.GetItems(3));
                    // Only the gains are reported as picked up: 8 - 5 = 3 of prototype 3002, and 1
                    // of the new 3003.
                    Assert.Equal(new[] { (3002u, 3u), (3003u, 1u) }, picked);
                    Assert.Contains(3, dirty);
                    // GetItemCount totals by prototype, so 3002 gives the 8 held by instance 102.
                    Assert.Equal(8u, InventorySystem.GetItemCount(3002));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void AnswersToUsingAndSellingGoodsAreAnnounced()
        {
            var events = new List<EventID>();
            // The same handler serves all three event ids and records each event's own id, so the
            // list shows the order in which events were raised.
            foreach (var id in new[] { EventID.ItemUse, EventID.Sell, EventID.ItemSell })
                GameEvent.Listen(this, id, e => events.Add((EventID)e.EventId));
            try
            {
                using (var server = Online.InWorld())
                {
                    server.Send("S2C_BACKPACK_ITEM_USE", Online.Body(3001u, 1u));
                    server.Send("use_goods_rsp", Online.Body(101ul, 1u));
                    server.Send("sell_goods_rsp", Online.Body(102ul, 2u));
                    server.Send("S2C_GOODS_LIST_SELL", Wire.Pad(80, 101ul, 102ul));
                    // The four answers are sent in this order. They must raise exactly four
                    // events, in the asserted order.
                    Assert.True(Online.Until(() => events.Count == 4, 5));
                    Assert.Equal(new[] { EventID.ItemUse, EventID.Sell, EventID.ItemSell, EventID.ItemSell }, events);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void EquipmentListsFillTheBagsAndSlotsAndExtraInfoPatchesItems()
        {
            var events = new List<EventID>();
            foreach (var id in new[] { EventID.EquipPatched, EventID.BagPatched })
                GameEvent.Listen(this, id, e => events.Add((EventID)e.EventId));
            try
            {
                using (var server = Online.InWorld())
                {
                    // is_last, then 8 x {prototype, instance}: a helmet and a fashion hat
                    server.Send("get_wl_equip_list_rsp", Wire.Pad(97, (byte)1, 1001u, 201ul, 1004u, 202ul));
                    // The body is 97 bytes: a 1-byte is_last flag, then 8 records of 12 bytes (4 +
                    // 8). Prototype 1004 lands in the fashion bag and 1001 in the backpack.
                    Assert.True(Online.Until(() => InventorySystem.GetFashionBag().GetSlotIndex((ItemID)202) != -1, 5));
                    Assert.NotEqual(-1, InventorySystem.GetBackpack().GetSlotIndex((ItemID)201));

                    // 15 x {part, instance}: the helmet is worn, so it leaves the backpack
                    server.Send("get_wl_on_equip_list_rsp", Wire.Pad(180, (uint)EquipSlot.ID.HeadSlot, 201ul));
                    // The worn list (15 records of 12 bytes, 180 bytes) is treated as applied once
                    // BagPatched has been raised.
                    Assert.True(Online.Until(() => events.Contains(EventID.BagPatched), 5));
                    // EquipSystem.ToSlot maps the equip part to the slot type that GetSlot takes.
                    Assert.Equal((ItemID)201, InventorySystem.GetMyEquipments().GetSlot(EquipSystem.ToSlot(EquipSlot.ID.HeadSlot)).Id);
                    // The worn helmet is no longer in the backpack.
                    Assert.Equal(-1, InventorySystem.GetBackpack().GetSlotIndex((ItemID)201));

                    // {instance, color, valid time, colour set, valid}
                    server.Send("item_ex1_ntf", Online.Body(202ul, (byte)3, 1000u, (ushort)5, (byte)1));
                    // The reference is taken before the notice is handled. The waits below poll
                    // this same object, so the extra info must be applied to the existing item.
                    var hat = InventorySystem.GetItem((ItemID)202);
                    Assert.True(Online.Until(() => hat.Color == 3, 5));
                    // The notice's colour set, valid time and valid fields appear as ColorSet 5,
                    // Expiration 1000 and HasExpired 1.
                    Assert.Equal((5u, 1000u, 1u), (hat.ColorSet, hat.Expiration, hat.HasExpired));
                    Assert.True(GameSystem.Singleton<InventorySystem>.Current.HasColor((ItemID)202, (WItemColor.ID)3));
                    Assert.False(GameSystem.Singleton<InventorySystem>.Current.HasColor((ItemID)202, (WItemColor.ID)2));

                    server.Send("notify_delete_wl_equip_rsp", Online.Body(202ul));
                    // Deleting the hat removes the item itself, which makes GetItem return null.
                    Assert.True(Online.Until(() => InventorySystem.GetItem((ItemID)202) == null, 5));
                    Assert.Equal(-1, InventorySystem.GetFashionBag().GetSlotIndex((ItemID)202));
                    // Across the whole test each of the two events is raised exactly once.
                    Assert.Equal(new[] { EventID.EquipPatched, EventID.BagPatched }, events);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }
    }
}
