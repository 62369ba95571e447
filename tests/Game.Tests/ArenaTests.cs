/*
 * xUnit tests that drive the arena and dojo systems against the test server from Online.InWorld.
 * Each test first checks what the client sends, then pushes server messages and asserts both the
 * event raised and the state each message leaves. The "host" collection makes xUnit run these
 * serially with the other host tests.
 */
using System;
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // The arena (Share/Arena.cs) and the dojo.
    [Collection("host")]
    public class ArenaTests
    {
        /// <summary>
        /// Builds one rank-list entry: the rank and count bytes, then the name and the guild
        /// "Lions", each given with width 32.
        /// </summary>
        static byte[] Ranked(byte rank, byte wins, string name) => Online.Body(rank, wins, (name, 32), ("Lions", 32));

        [Fact]
        public void ArenaQueueRanksChampionsAndSettlementFollowTheServer()
        {
            // `using` disposes the server even when an assertion fails.
            using (var server = Online.InWorld())
            {
                var arena = ArenaSystem.Current;
                // Each row pairs a request call with its message id and expected body. Calls
                // without arguments send an empty body, and those with one send it as a single
                // byte.
                foreach (var (send, id, body) in new (Action, string, byte[])[]
                {
                    (() => arena.SendArenaQueueReq(), "arena_queue_req", new byte[0]),
                    (() => arena.SendArenaQueueCancelReq(), "arena_queue_cancel_req", new byte[0]),
                    (() => arena.SendArenaQueueListReq(), "arena_cur_queue_fet_req", new byte[0]),
                    (() => arena.SendArenaReadyCheckReq(1), "arena_ready_check_req", new byte[] { 1 }),
                    (() => arena.SendArenaCurListReq(2), "arena_cur_list_fet_req", new byte[] { 2 }),
                    (() => arena.SendArenaLastListReq(1), "arena_last_list_fet_req", new byte[] { 1 }),
                    (() => arena.SendArenaCurChampReq(), "arena_host_info_fet_req", new byte[0]),
                    (() => arena.SendArenaLastChampReq(), "arena_last_host_info_fet_req", new byte[0]),
                    (() => arena.SendArenaCuMyGrade(), "arena_score_fet_req", new byte[0]),
                    (() => arena.SendArenaLastMyGradeReq(), "arena_last_score_fet_req", new byte[0]),
                })
                {
                    send();
                    Assert.Equal(body, server.Sent(id));
                }

                // The queue: my place, its length, the roles in it (unknown ones are fetched).
                Assert.NotNull(server.Push("arena_cur_queue_fet_ntf", Wire.Pad(44, (ushort)2, (ushort)5, 1u, 95u), EventID.ArenaPositionListFetched));
                Assert.Equal((2u, 5u), (arena.MyPosition, arena.TotalPosition));
                Assert.Equal(new[] { 1, 95 }, arena.GetPositionList().Take(2).Select(id => (int)id));
                // The first four bytes of the brief-info request name role 95.
                Assert.Equal(95u, BitConverter.ToUInt32(server.Sent("get_role_brief_info_req"), 0));

                // Rank lists {type 1 wins / 2 streaks, is_last, 8 x {rank, count, name, guild}}.
                Assert.NotNull(server.Push("arena_cur_list_fet_rsp", Wire.Pad(530, (byte)1, (byte)1, Ranked(1, 9, "Ann")), EventID.ArenaRankListFetched));
                Assert.Equal(("Ann", 9, 1), arena.GetCurRankList().Select(r => (r.RoleName, r.WinCount, r.WinCountRank)).Single());
                Assert.NotNull(server.Push("arena_cur_list_fet_rsp", Wire.Pad(530, (byte)2, (byte)1, Ranked(1, 4, "Bob")), EventID.ArenaRankListFetched));
                // Type 2 fills the streak list instead: the count lands in WinStreak and WinCount
                // stays 0.
                Assert.Equal(("Bob", 4, 0), arena.GetCurStreakRankList().Select(r => (r.RoleName, r.WinStreak, r.WinCount)).Single());
                Assert.NotNull(server.Push("arena_last_list_fet_rsp", Wire.Pad(530, (byte)1, (byte)1, Ranked(2, 7, "Cid")), EventID.ArenaLastRankListFetched));
                Assert.Equal(("Cid", 2), arena.GetLastRankList().Select(r => (r.RoleName, r.WinCountRank)).Single());
                // a list in two pages keeps both
                server.Send("arena_last_list_fet_rsp", Wire.Pad(530, (byte)1, (byte)0, Ranked(1, 9, "Ann")));
                Assert.NotNull(server.Push("arena_last_list_fet_rsp", Wire.Pad(530, (byte)1, (byte)1, Ranked(9, 2, "Eve")), EventID.ArenaLastRankListFetched));
                Assert.Equal(new[] { "Ann", "Eve" }, arena.GetLastRankList().Select(r => r.RoleName));

                // The champion body is one entry without list padding: its two bytes read as
                // WinCount 9 and WinStreak 4.
                Assert.NotNull(server.Push("arena_host_info_fet_rsp", Online.Body((byte)9, (byte)4, ("Ann", 32), ("Lions", 32)), EventID.ArenaCurChampion));
                Assert.Equal(("Ann", "Lions", 9, 4), (arena.CurChampion.RoleName, arena.CurChampion.GuildName, arena.CurChampion.WinCount, arena.CurChampion.WinStreak));
                Assert.NotNull(server.Push("arena_last_host_info_fet_rsp", Online.Body((byte)8, (byte)3, ("Dan", 32), ("Owls", 32)), EventID.ArenaLastChampion));
                Assert.Equal(("Dan", 8), (arena.LastChampion.RoleName, arena.LastChampion.WinCount));
                // The four bytes map in order to WinCount, WinCountRank, WinStreak and
                // WinStreakRank.
                Assert.NotNull(server.Push("arena_score_fet_rsp", Online.Body((byte)5, (byte)3, (byte)2, (byte)7), EventID.ArenaMyRankInfo));
                Assert.Equal((5, 3, 2, 7), (arena.MyRankData.WinCount, arena.MyRankData.WinCountRank, arena.MyRankData.WinStreak, arena.MyRankData.WinStreakRank));
                Assert.NotNull(server.Push("arena_last_score_fet_rsp", Online.Body((byte)6, (byte)1, (byte)1, (byte)9), EventID.ArenaMyRankLastInfo));
                Assert.Equal((6, 9), (arena.MyLastRankData.WinCount, arena.MyLastRankData.WinStreakRank));

                // Status byte 2 reads as IN_QUEUE.
                Assert.NotNull(server.Push("arena_role_status_ntf", new byte[] { 2 }, EventID.ArenaRoleState));
                Assert.Equal(ArenaRoleState.IN_QUEUE, arena.MyState);
                Assert.NotNull(server.Push("arena_opponent_fet_ntf", Online.Body(0x00000005u), EventID.ArenaOpponent));
                Assert.Equal((UnitID)5, arena.Opponent);
                // The three bytes are if_win, win_cnt and win_streak, so 0 here is a loss.
                var lost = (EventArenaSettled)server.Push("arena_closing_ntf", new byte[] { 0, 3, 1 }, EventID.ArenaSettled);
                Assert.Equal((0, 3, 1), (lost.if_win, lost.win_cnt, lost.win_streak));
                // arena_win_closing_ntf: wins, streak, 5 award ids (u32), 5 counts (u16), the same for the streak.
                var won = (EventArenaSettled)server.Push("arena_win_closing_ntf", Wire.Pad(62, (byte)4, (byte)2, 1001u, Wire.Pad(16), (ushort)3, Wire.Pad(8), 1002u), EventID.ArenaSettled);
                Assert.Equal((1, 4, 2), (won.if_win, won.win_cnt, won.win_streak));
                // Zero-id award slots are dropped, leaving a single award.
                Assert.Equal((1001, 3u), arena.GetWincountAwards().Select(a => ((int)a.Id, a.Quantity)).Single());
                Assert.Equal(1002, (int)arena.GetWinstreakAwards().Single().Id);
                Assert.NotNull(server.Push("arena_quit_rsp", new byte[0], EventID.ArenaQuit));
            }
        }

        [Fact]
        public void DojoOpensMatchesFightsAndSettles()
        {
            using (var server = Online.InWorld())
            {
                var dojo = DojoSystem.Current;
                // The dojo state and the player state are tracked separately. Each push below
                // moves one of them.
                Assert.NotNull(server.Push("dojo_open_ntf", new byte[0], EventID.DojoOpenNtf));
                Assert.Equal(DojoSystem.DoJoState.Open, dojo.GetDoJoState());
                Assert.NotNull(server.Push("dojo_matching_rsp", new byte[0], EventID.DojoMatch));
                Assert.Equal(DojoSystem.DoJoPlayerState.Match, dojo.GetDoJoPlayerState());
                Assert.NotNull(server.Push("dojo_matching_result_ntf", new byte[] { 1 }, EventID.DojoMatchResult));
                Assert.NotNull(server.Push("dojo_affirm_ntf", Online.Body(1u), EventID.DojoConfirmNtf));
                Assert.Equal(DojoSystem.DoJoPlayerState.Comfirm, dojo.GetDoJoPlayerState());
                // A failed confirmation puts the player state back to None.
                Assert.NotNull(server.Push("dojo_affirm_fail_ntf", new byte[0], EventID.DojoFailNtf));
                Assert.Equal(DojoSystem.DoJoPlayerState.None, dojo.GetDoJoPlayerState());
                // The affirm response raises DojoConfirmNtf too, with DojoResult 1, and restores
                // Comfirm.
                Assert.Equal(1, server.Push("dojo_affirm_rsp", new byte[] { 1 }, EventID.DojoConfirmNtf).GetProperty("DojoResult").ToInt());
                Assert.Equal(DojoSystem.DoJoPlayerState.Comfirm, dojo.GetDoJoPlayerState());
                Assert.NotNull(server.Push("dojo_play_begin_ntf", new byte[0], EventID.DojoFightNtf));
                Assert.Equal(DojoSystem.DoJoPlayerState.Fight, dojo.GetDoJoPlayerState());

                // Kills {attacker, count} in rank order; unknown fighters are fetched; the closing adds the totals.
                Assert.NotNull(server.Push("dojo_kill_info_ntf", Wire.Pad(80, 96u, 5u, 1u, 2u), EventID.DojoKillInfo));
                Assert.Equal(new[] { (96u, 1u, 5u), (1u, 2u, 2u) }, dojo.GetDojoPlayers().Select(p => (p.Id, p.Rank, p.Kill)));
                Assert.Equal(96u, BitConverter.ToUInt32(server.Sent("get_role_brief_info_req"), 0));
                // The six u32s read back as player 1's Rank, Kill, KillStreak, Dead, Damage and
                // DamageTaken, so Kill goes from 2 to 6. 240 leaves room for ten 24-byte records.
                // Closing also resets the player state.
                Assert.NotNull(server.Push("dojo_closing_ntf", Wire.Pad(240, 1u, 6u, 3u, 1u, 900u, 400u), EventID.DojoOverNtf));
                var me = dojo.GetDojoPlayer(1);
                Assert.Equal((1u, 6u, 3u, 1u, 900u, 400u), (me.Rank, me.Kill, me.KillStreak, me.Dead, me.Damage, me.DamageTaken));
                Assert.Equal(DojoSystem.DoJoPlayerState.None, dojo.GetDoJoPlayerState());
                // 33 = leading byte + four u32 ids + four u32 counts. Only the slot with id 1001
                // and count 2 is kept.
                Assert.NotNull(server.Push("reward_info_ntf", Wire.Pad(33, (byte)1, 1001u, 0u, 0u, 0u, 2u), EventID.DojoAward));
                Assert.Equal((1001, 2u), dojo.GetAwards().Select(a => ((int)a.Id, a.Quantity)).Single());
                Assert.NotNull(server.Push("dojo_close_ntf", new byte[0], EventID.DojoCloseNtf));
                Assert.Equal(DojoSystem.DoJoState.Close, dojo.GetDoJoState());
            }
        }
    }
}
