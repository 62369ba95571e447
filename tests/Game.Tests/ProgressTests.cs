/*
 * Drives quest, daily-target, achievement and badge handling through a loopback server. Each test
 * builds fixed-layout bodies with Online.Body and Wire.Pad, which zero-fills up to the given size.
 * It then sends them with server.Push, which returns the event of the named id that the frame
 * raised. Finally it checks the system models and what the client sent back, read through
 * server.Sent. The first test runs in a world and the second in a loaded level.
 */
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // Quests, daily targets, achievements and badges.
    [Collection("host")]
    public class ProgressTests
    {
        // Quest entry: op, state, instance id, quest id (w_quest), 4 target counts.
        static byte[] Quest(Quest.StateValue state, uint uid, uint id, uint count = 0) => Online.Body(0u, (uint)state, uid, id, count, 0u, 0u, 0u);

        /// <summary>
        /// The ordering matters: acceptance, settling and giving up all act on quest instances that
        /// exist only because the list frame was pushed first.
        /// </summary>
        [Fact]
        public void QuestListsProgressAcceptAndSettleFollowTheServer()
        {
            using (var server = Online.InWorld())
            {
                // 1001 is auto-accepted (w_quest.auto_accept); 1002 counts wolves (target 2;400003;5).
                Assert.NotNull(server.Push("S2C_QUEST_LIST", Wire.Pad(257, (byte)1, Quest(Cafe.Model.Quest.StateValue.QS_ACTIVE, 501, 1001), Quest(Cafe.Model.Quest.StateValue.QS_ACCEPT, 502, 1002, 3)), EventID.QuestListUpdated));
                // Quest 1001 is auto-accepted, so the acceptance request carries the instance id
                // 501 and not the quest id 1001.
                Assert.Equal(Online.Body(501u), server.Sent("C2S_QUEST_ACCEPT"));
                var wolves = QuestSystem.GetQuest((Quest.ID)502);
                // The 3 comes from the first of the entry's four target counts, and there is
                // exactly one target.
                Assert.Equal(3u, wolves.QuestTargets.Single().Count);
                // Both instances land in the Main category. The ids are sorted because the
                // returned order is not what is checked.
                Assert.Equal(new[] { 501, 502 }, QuestSystem.GetQuests(QuestCategory.ID.Main).Select(q => (int)q.Id).OrderBy(i => i));
                Assert.NotNull(server.Push("S2C_QUEST_NTF", Quest(Cafe.Model.Quest.StateValue.QS_FULFILL, 502, 1002, 5), EventID.QuestListUpdated));
                // The reference taken before the notification now shows state QS_FULFILL with
                // count 5, so S2C_QUEST_NTF patches the held Quest object instead of replacing it.
                Assert.Equal((Cafe.Model.Quest.StateValue.QS_FULFILL, 5u), (wolves.State, wolves.QuestTargets.Single().Count));
                Assert.Equal(501, server.Push("S2C_QUEST_ACCEPT", Online.Body(501u), EventID.QuestAccpet).GetProperty("QuestId").ToInt());

                QuestSystem.SubmitQuest((Quest.ID)502);
                // The settle request carries the instance id 502 as well.
                Assert.Equal(Online.Body(502u), server.Sent("C2S_QUEST_SETTLE"));
                // award: exp, coin, diamond, then 8 {item, count}.
                var reward = (EventQuestSubmit)server.Push("S2C_QUEST_SETTLE", Wire.Pad(80, 502u, 100u, 20u, 0u, 1001u, 1u), EventID.QuestSubmit);
                Assert.Equal((502u, 100u, 20u), (reward.QuestId, reward.Exp, reward.Coin));
                // Only one item comes back, so the zero-filled item slots after {1001, 1} are not
                // turned into rewards.
                Assert.Equal((1001, 1u), reward.Items.Select(a => ((int)a.Id, a.Quantity)).Single());
                Assert.Equal(501, server.Push("give_up_quest_rsp", Online.Body(501u), EventID.QuestRemove).GetProperty("QuestId").ToInt());
                // The removal of 501 is polled for over frames, not read right after the event.
                Assert.True(Online.Until(() => QuestSystem.GetQuest((Quest.ID)501) == null, 5));

                // A list in pages replaces the quests once its last page is in.
                server.Send("S2C_QUEST_LIST", Wire.Pad(257, (byte)0, Quest(Cafe.Model.Quest.StateValue.QS_ACCEPT, 503, 1002)));
                // The first page carries 0 in its leading byte and only this second page carries
                // 1. The earlier quest 502 is gone afterwards, so the list is replaced as a whole.
                Assert.NotNull(server.Push("S2C_QUEST_LIST", Wire.Pad(257, (byte)1, Quest(Cafe.Model.Quest.StateValue.QS_ACCEPT, 504, 1002)), EventID.QuestListUpdated));
                Assert.Equal(new[] { 503, 504 }, QuestSystem.GetQuests(QuestCategory.ID.Main).Select(q => (int)q.Id).OrderBy(i => i));
            }
        }

        [Fact]
        public void DailyTargetsAchievementsAndBadgesFollowTheServer()
        {
            using (var server = WorldTests.InLevel())
            {
                // S2C_DAILYS: score, opened-box bits, 20 daily counts.
                var daily = DailySystem.Current;
                // Score 30, opened bits 1, then daily counts 2 and 1. Daily 1 reads 2, daily 2
                // reads 1, and bit 0 opens award 1 but not award 2.
                Assert.NotNull(server.Push("S2C_DAILYS", Wire.Pad(22, (byte)30, (byte)1, (byte)2, (byte)1), EventID.DailyListUpdated));
                Assert.Equal(30, daily.Score);
                Assert.Equal((2u, 1u), ((uint)daily.GetDaily((DailyID)1).CurTimes, (uint)daily.GetDaily((DailyID)2).CurTimes));
                Assert.Equal((true, false), (daily.GetDailyAward((DailyAwardID)1).IsOpened, daily.GetDailyAward((DailyAwardID)2).IsOpened));
                // S2C_DAILY: one daily's index and count.
                Assert.NotNull(server.Push("S2C_DAILY", Online.Body((byte)1, (byte)4), EventID.DailyListUpdated));
                // Index 1 with count 4 patches DailyID 2 and leaves daily 1 at 2, so the index is
                // zero-based.
                Assert.Equal((2u, 4u), ((uint)daily.GetDaily((DailyID)1).CurTimes, (uint)daily.GetDaily((DailyID)2).CurTimes));
                var box = (EventDailytarget)server.Push("S2C_DAILY_AWRAD", Wire.Pad(65, (byte)3, 2u, 5u), EventID.DailyAward);
                // The body holds box 3, then the first {item, count} pair, 2 and 5. The rest of
                // the 65 bytes stay zero.
                Assert.Equal((3, 2, 5u), (box.Bbox, (int)box.Items[0].Id, box.Items[0].Quantity));

                // S2C_ACHIEVEMENT: 32 ids (u16), 32 counts (u16), 32 award flags.
                var achievements = AchievementSystem.Current;
                // Ids 1 and 2, then 60 zero bytes, fill the 64-byte id block. Counts 1 and 4 fill
                // the count block the same way, and flags 1 and 0 start the 32 award flags: 64 +
                // 64 + 32 = 160.
                var list = Wire.Pad(160, (ushort)1, (ushort)2, Wire.Pad(60), (ushort)1, (ushort)4, Wire.Pad(60), (byte)1, (byte)0);
                Assert.NotNull(server.Push("S2C_ACHIEVEMENT", list, EventID.AchievementChange));
                Assert.Equal((true, false, 4), (achievements.HasAchievement((AchievementID)1), achievements.HasAchievement((AchievementID)2), achievements.GetAchievementValue((AchievementID)2)));
                Assert.NotNull(server.Push("S2C_ACHIEVEMENT1", Online.Body((ushort)2, (ushort)10, (byte)1), EventID.AchievementChange));
                // The single-entry frame sets achievement 2 to count 10 and flags it as had.
                Assert.Equal((true, 10), (achievements.HasAchievement((AchievementID)2), achievements.GetAchievementValue((AchievementID)2)));
                // progress on an achievement the list did not hold yet
                Assert.NotNull(server.Push("S2C_ACHIEVEMENT1", Online.Body((ushort)5, (ushort)3, (byte)0), EventID.AchievementChange));
                // An unknown id 5 is added with its count 3 and flag 0, so it is tracked but not
                // had.
                Assert.Equal((false, 3), (achievements.HasAchievement((AchievementID)5), achievements.GetAchievementValue((AchievementID)5)));

                var badges = BadgeSystem.Current;
                server.Send("S2C_BADGE_LIST", Wire.Pad(512, 1u));
                server.Send("S2C_BADGE_GAIN", Online.Body(3u));
                server.Send("S2C_BADGE_SELECT", Online.Body(3u));
                // The badge frames are sent without awaiting an event, so the check polls until
                // both the role model and the local player's attributes show the selected badge 3.
                Assert.True(Online.Until(() => RoleSystem.Myself().Badge == 3 && LocalPlayer.Current.Attr.Badge == 3, 5));
                // Badge 1 comes from the list and badge 3 from the gain, while badge 2 was never
                // sent.
                Assert.Equal((true, false, true), (badges.HasBadge((BadgeID)1), badges.HasBadge((BadgeID)2), badges.HasBadge((BadgeID)3)));
            }
        }
    }
}
