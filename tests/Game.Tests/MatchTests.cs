/*
 * Pushes match and skin packets to a client in the world and checks how MatchSystem and SkinSystem
 * take them in. Each push is awaited on its event, which the test casts to the event type and
 * reads.
 */
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class MatchTests
    {
        [Fact]
        public void MatchInfoSeatsInvitesAndOutcomesFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                var match = MatchSystem.Current;
                // S2C_MATCH_INFO: ticket, target, 6 players, mode, state, 6 player states.
                Assert.NotNull(server.Push("S2C_MATCH_INFO", Wire.Pad(43, 5u, 802u, 1u, 91u, 0u, 0u, 0u, 0u, 2u, (byte)1, (byte)2, (byte)1), EventID.MatchInfo));
                var info = match.GetInfo();
                Assert.Equal((5u, 802u, 2u, MatchInfo.STATE.PREPARE), (info.Ticket, info.Target, info.Mode, info.State));
                Assert.Equal(MatchPlayer.STATE.READYGO, match.GetPlayer((RoleID)1).State);
                Assert.Equal(MatchPlayer.STATE.PREPARE, match.GetPlayer((RoleID)91).State);
                // Of the six player slots only roles 1 and 91 are counted, so zero ids are
                // skipped.
                Assert.Equal(2, match.GetPlayers().Length);

                Assert.Equal(3, ((EventMatchTake)server.Push("S2C_MATCH_TAKE", Online.Body(6u, 803u, 1u, (byte)3), EventID.MatchTake)).seat_count);
                // The info read before S2C_MATCH_TAKE now shows ticket 6, so GetInfo hands out the
                // live object that later packets update.
                Assert.Equal((6u, 803u, 3u), (info.Ticket, info.Target, info.SeatCount));
                Assert.Equal(92u, ((EventMatchInvite)server.Push("S2C_MATCH_INVITE", Online.Body(92u, 7u, 802u, 1u, (byte)5), EventID.MatchInvite)).invitor);
                var invite = match.GetInvites().Single();
                // The invite is kept in GetInvites with every field of the packet.
                Assert.Equal((92u, 7u, 802u, 1u, 5u), (invite.Invitor, invite.Ticket, invite.Target, invite.Mode, invite.SeatCount));

                Assert.Equal(91u, ((EventMatchReadyGo)server.Push("S2C_MATCH_READYGO", Online.Body(91u), EventID.MatchReadyGo)).role);
                Assert.Equal(91u, ((EventMatchGiveUp)server.Push("S2C_MATCH_GIVEUP", Online.Body(91u), EventID.MatchGiveUp)).role);
                Assert.Equal(91u, ((EventMatchExit)server.Push("S2C_MATCH_EXIT", Online.Body(91u), EventID.MatchExit)).role);
                var success = (EventMatchSuccess)server.Push("S2C_MATCH_SUCCESS", Online.Body(1u, 802u, 802u, 1u, 91u, 0u, 0u, 0u, 0u), EventID.MatchSuccess);
                Assert.Equal(802u, success.level);
                // Unlike GetPlayers, the success event keeps all six slots, zeros included.
                Assert.Equal(new uint[] { 1, 91, 0, 0, 0, 0 }, success.role);
            }
        }

        [Fact]
        public void TheSkinListAndAGainTellWhichSkinsAreOwned()
        {
            using (var server = Online.InWorld())
            {
                // 16 x {hero, u64 chunk}: hero 1 owns its first skin (101)
                var skins = SkinSystem.Current;
                // Hero 1's chunk has only its lowest bit set, which owns skin 101 but not 102.
                server.Send("S2C_SKIN_LIST", Wire.Pad(192, 1u, 1ul));
                Assert.True(Online.Until(() => skins.HasSkin((HeroSkinID)101), 5));
                Assert.False(skins.HasSkin((HeroSkinID)102));
                server.Send("S2C_SKIN_GAIN", Online.Body(102u));
                Assert.True(Online.Until(() => skins.HasSkin((HeroSkinID)102), 5));
                // The gain adds 102 and keeps 101, while skin 201 stays unowned.
                Assert.Equal((true, false), (skins.HasSkin((HeroSkinID)101), skins.HasSkin((HeroSkinID)201)));
            }
        }
    }
}
