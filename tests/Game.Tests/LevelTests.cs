/*
 * Sends level messages from the server to a role inside a level and checks what LevelSystem, the
 * local role and its attributes end up holding. The path runs from hero choice at match and
 * prepare, through doodads and piece locations, to piece states, submission and carriers, and ends
 * with the settlement. Several messages are fixed-size records built with Wire.Pad. Push waits for
 * the named event, and Until polls where no event is awaited.
 */
using System;
using System.Linq;
using Cafe;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // LevelSystem: the hero picked for a level, doodads, map pieces and the settlement.
    [Collection("host")]
    public class LevelTests
    {
        /// <summary>
        /// Converts each id to int and sorts, so the comparisons do not depend on the order in
        /// which the server listed items.
        /// </summary>
        static int[] Ids<T>(T[] items, Func<T, object> id) => items.Select(i => Convert.ToInt32(id(i))).OrderBy(i => i).ToArray();

        [Fact]
        public void LevelHeroDoodadsPiecesAndSettlementFollowTheServer()
        {
            using (var server = WorldTests.InLevel())
            {
                var levels = LevelSystem.Current;
                var me = RoleSystem.Myself();
                // S2C_LEVEL_MATCH: level, hero, skin, camp, 3 carried items {id, count}; the bag is fetched again.
                server.Send("S2C_LEVEL_MATCH", Online.Body(802u, 2u, 201u, 3u, 1001u, 2u, 0u, 0u, 0u, 0u));
                // The match answer causes the bag to be fetched again.
                Assert.NotNull(server.Sent("C2S_BACKPACK_ITEM_LIST_FET"));
                Assert.Equal((2u, 201u, 3u), (me.Hero, me.Skin, me.Camp));
                Assert.Equal((2u, 201u, 3u), (LocalPlayer.Current.Attr.Hero, LocalPlayer.Current.Attr.Skin, LocalPlayer.Current.Attr.Camp));
                // The expected ItemID puts 2 in the high 32 bits and 1001 in the low bits: 2 << 32
                // | 1001 = 8589935593.
                Assert.Equal((ItemID)(2UL << 32 | 1001), InventorySystem.GetCarryBag().GetItems(0));
                // The prepare body is padded to 36 bytes. It changes the hero to 1 and the skin to
                // 101, and the bag is fetched once more.
                server.Send("S2C_LEVEL_PREPARE", Wire.Pad(36, 802u, 1u, 101u));
                Assert.NotNull(server.Sent("C2S_BACKPACK_ITEM_LIST_FET"));
                Assert.Equal((1u, 101u, 1u, 101u), (me.Hero, me.Skin, LocalPlayer.Current.Attr.Hero, LocalPlayer.Current.Attr.Skin));

                Assert.NotNull(server.Push("S2C_DOODAD_LIST", Wire.Pad(516, 802u, 11u, 12u), EventID.GetDoodad));
                // The 516-byte list holds unused zero ids, which are filtered out.
                Assert.Equal(new[] { 11, 12 }, Ids(levels.GetDoodads(), d => d.Id).Where(i => i != 0));
                Assert.NotNull(server.Push("S2C_DOODAD_TOUCH", Online.Body(11u, (byte)1), EventID.DoodadTouch));
                server.Send("S2C_PIECE_LOCATION_LIST", Wire.Pad(100, 802u, 2101u, 11u, 12u));
                Assert.True(Online.Until(() => levels.PieceLocations.ContainsKey((ItemPrototype.ID)2101), 5));
                // Piece 2101 is located at doodads 11 and 12, in the order sent.
                Assert.Equal(new[] { (DoodadID)11, (DoodadID)12 }, levels.PieceLocations[(ItemPrototype.ID)2101]);

                // Pieces {id, owner, state, force}: a carried piece is handed in when its force is mine or both are 2..5.
                me.Force = 2;
                // With my force set to 2, piece 2101 has force 1, which is neither mine nor in
                // 2..5. Piece 2102 has force 3, and both 2 and 3 are in 2..5, so SubmitOnePiece
                // picks 2102.
                var states = Wire.Pad(132, 802u, 2101u, 1u, 1u, 1u, 2102u, 1u, 1u, 3u, 2103u, 91u, 1u, 2u, 2104u, 0u, 0u, 2u);
                Assert.NotNull(server.Push("S2C_PIECE_STATE_LIST", states, EventID.PieceState));
                Assert.Equal(new[] { 2101, 2102, 2103, 2104 }, Ids(levels.GetPieces(), p => p.Id));
                Assert.Equal((ItemPrototype.ID)2102, levels.SubmitOnePiece());
                // The submit request carries only the piece id.
                Assert.Equal(Online.Body(2102u), server.Sent("C2S_PIECE_SUBMIT"));
                server.Send("S2C_PIECE_SUBMIT", Online.Body(2102u));
                // In the carrier list, 2102 has carrier 1 and 2103 has carrier 0. Piece 2103
                // becomes Undetected and 2102 stays Submitted.
                server.Send("S2C_PIECE_CARRIER_LIST", Wire.Pad(68, 802u, 2102u, 1u, 2103u, 0u));
                // Single throws if the id is missing or repeated, so each call also checks that
                // the piece appears exactly once.
                Piece Get(int id) => levels.GetPieces().Single(p => (int)p.Id == id);
                Assert.True(Online.Until(() => Get(2103).State == Piece.StateID.Undetected, 5));
                Assert.Equal(Piece.StateID.Submitted, Get(2102).State);
                Assert.NotNull(server.Push("S2C_PIECE_STATE_LIST_NTF", Wire.Pad(132, 802u, 2104u, 91u, 1u, 2u), EventID.PieceState));
                // The notice moves 2104 to owner 91 and the Carrying state.
                Assert.Equal(((RoleID)91, Piece.StateID.Carrying), (Get(2104).OwnerId, Get(2104).State));

                // S2C_LEVEL_SETTLE: result, honor, level, 6 x {role, force, hero, skin, badge, kill, carry, submit, gold, mvp}.
                var settle = Wire.Pad(231, (byte)1, 25, 802u, 1u, 2u, 1u, 101u, 1u, 3u, 2u, 1u, 50, (byte)1, 91u, 3u, 2u, 201u, 0u, 1u, 1u, 0u, 10, (byte)0);
                Assert.NotNull(server.Push("S2C_LEVEL_SETTLE", settle, EventID.LevelSettle));
                var mine = levels.GetSettle((RoleID)1);
                Assert.Equal((Settle.ResultID.Win, 25, 3u, 50, true), (mine.Result, mine.Honor, mine.Kill, mine.Gold, mine.Mvp));
                // Role 91's record has gold 10 and mvp 0, and it reads as Draw with honor 0.
                Assert.Equal((Settle.ResultID.Draw, 0, 10), (levels.GetSettle((RoleID)91).Result, levels.GetSettle((RoleID)91).Honor, levels.GetSettle((RoleID)91).Gold));
            }
        }
    }
}
