/*
 * Drives the equipment systems against an in-world loopback server. Each test issues a request,
 * checks the exact frame body sent, then pushes reply frames and waits with Online.Until for the
 * state or events they cause. Listeners are registered on the test instance and removed in
 * finally, so events from one test don't reach another in the shared host collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // EquipSystem (gem inlay and compose), EquipDecomposeSystem and EquipEnhanceSystem, over loopback.
    [Collection("host")]
    public class EquipTests
    {
        /// <summary>
        /// Slot ids are cast to uint as the first field of inlay and enhance bodies and of
        /// stone-list entries.
        /// </summary>
        static readonly EquipSlot.ID Head = EquipSlot.ID.HeadSlot, Body = EquipSlot.ID.BodySlot;

        [Fact]
        public void GemsInlaidAndListedSitInTheirSlotsAndComposeResultsAreAnnounced()
        {
            // Events are kept as (event, value) pairs in arrival order so the compose results can
            // be checked in sequence; GemInlay has no value and records 0.
            var results = new List<(EventID, int)>();
            GameEvent.Listen(this, EventID.GemInlay, e => results.Add((EventID.GemInlay, 0)));
            GameEvent.Listen(this, EventID.GemCompose, e => results.Add((EventID.GemCompose, e.GetProperty("ComposeResult").ToInt())));
            GameEvent.Listen(this, EventID.GoodsCompose, e => results.Add((EventID.GoodsCompose, e.GetProperty("GoodsCompose").ToInt())));
            try
            {
                using (var server = Online.InWorld())
                {
                    var equips = GameSystem.Singleton<EquipSystem>.Current;
                    equips.SendInlayEquipReq((uint)Head, 1, 5001);
                    Assert.Equal(Online.Body((uint)Head, 1u, 5001ul), server.Sent("inlay_wl_equip_req"));
                    server.Send("inlay_wl_equip_rsp", Online.Body((uint)Head, 1u, 2001u));
                    // 6 x {part, 3 stones}
                    server.Send("get_wl_on_stone_list_rsp", Wire.Pad(96, (uint)Body, 2001u, 0u, 2001u));
                    // 96 bytes is six 16-byte entries of four uints; only the Body entry is
                    // filled, with 2001 in its first and third stone places.
                    Assert.True(Online.Until(() => equips.GetSlotStoneIds(Body)[2] == 2001, 5));
                    // Head keeps the stone from the inlay reply at index 1; the list, which has no
                    // Head entry, leaves it.
                    Assert.Equal(new[] { 0u, 2001u, 0u }, equips.GetSlotStoneIds(Head));

                    equips.SendGemComposeReq(2001, 2);
                    Assert.Equal(Online.Body(2001u, 2u), server.Sent("stone_wl_compound_req"));
                    server.Send("stone_wl_compound_rsp", new byte[] { 1 });
                    server.Send("S2C_GOODS_COMPOSE", new byte[] { 0 });
                    Assert.True(Online.Until(() => results.Any(r => r.Item1 == EventID.GoodsCompose), 5));
                    // With GemInlay filtered out, the compose reply's value 1 must come before the
                    // goods compose value 0.
                    Assert.Equal(new[] { (EventID.GemCompose, 1), (EventID.GoodsCompose, 0) }, results.Where(r => r.Item1 != EventID.GemInlay));
                    // Exactly four GemInlay events have arrived by this point.
                    Assert.Equal(4, results.Count(r => r.Item1 == EventID.GemInlay));
                    Assert.Equal(2001, (int)equips.GetCompound(2002u).StoneId);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void DecomposingAndEnhancingAreSentAndTheirResultsPatchTheSlotsAfterAReboot()
        {
            Cafe.GameEvents.EventEquipDecompose decomposed = null;
            var enhanced = new List<int>();
            GameEvent.Listen(this, EventID.EquipDecompose, e => decomposed = (Cafe.GameEvents.EventEquipDecompose)e);
            GameEvent.Listen(this, EventID.Strenthen, e => enhanced.Add(e.GetProperty("StrenthenResult").ToInt()));
            try
            {
                // An empty first session boots and tears the world down, so the second session
                // checks the systems after a reboot.
                using (Online.InWorld()) { }
                using (var server = Online.InWorld())
                {
                    EquipDecomposeSystem.AddProduct(new EquipDecompose.Product());
                    EquipDecomposeSystem.SendEquipDecompose(new ulong[] { 201, 202 });
                    // Sending a decompose clears products added earlier, such as the empty one
                    // added just before.
                    Assert.Empty(EquipDecomposeSystem.GetProducts());
                    // Two ulong ids padded to 80 bytes, room for ten.
                    Assert.Equal(Wire.Pad(80, 201ul, 202ul), server.Sent("decompose_wl_equip_req"));
                    // 10 x {item, count}
                    server.Send("decompose_wl_equip_rsp", Wire.Pad(80, 2002u, 3u));
                    Assert.True(Online.Until(() => decomposed != null, 5));
                    Assert.Equal(((Cafe.Model.Entity.ID)2002, 3u), (decomposed.Items[0].Id, decomposed.Items[0].Quantity));

                    EquipEnhanceSystem.SendQianghuaReq((uint)Head, 2);
                    Assert.Equal(Online.Body((uint)Head, 2u), server.Sent("enhance_wl_equip_req"));
                    server.Send("enhance_wl_equip_rsp", Online.Body((byte)1, (uint)Head, 3u));
                    // 8 parts, then their 8 levels
                    server.Send("get_wl_equip_part_enhance_lv_rsp", Wire.Pad(32, (uint)Body).Concat(Wire.Pad(32, 5u)).ToArray());
                    var equips = GameSystem.Singleton<EquipSystem>.Current;
                    // Body, first of the eight parts, takes the first level 5; Head keeps the 3
                    // from the enhance reply.
                    Assert.True(Online.Until(() => equips.GetSlotEnhanceLevel(Body) == 5, 5));
                    Assert.Equal(3u, equips.GetSlotEnhanceLevel(Head));
                    // Only the enhance reply raised Strenthen, carrying its leading result byte 1.
                    Assert.Equal(new[] { 1 }, enhanced);
                    // the enhance table (3 rows) is read once per boot, not added to
                    Assert.Equal(new[] { 1, 2, 3 }, EquipEnhanceSystem.GetEnhanceDataList().Select(e => (int)e.EnhanceLv));
                    Assert.Equal(2, EquipEnhanceSystem.GetEquipPartAttrList(11).Count);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }
    }
}
