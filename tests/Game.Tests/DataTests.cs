/*
 * Boots the single-play host and checks that game systems answer lookups from the shipped config
 * tables. It then boots again with the streaming-assets path aimed at an empty folder, to show
 * that a missing database is logged per table and leaves the tables empty. That test restores the
 * variable and the database path in finally, so later tests in the shared host collection read the
 * shipped tables again.
 */
using System;
using System.IO;
using System.Linq;
using Cafe;
using Cafe.Model;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Config tables: landemex.db → QueryHelper → DbManager → DataLoaderSqlite, read by the systems as SinglePlay boots them.
    [Collection("host")]
    public class DataTests
    {
        static System.Collections.Generic.List<string> Boot()
        {
            // Adds SinglePlay inside a run of three frames; the returned lines are what the tests
            // check, and an empty list means a clean boot.
            return Play.Run(3, () => new GameObject("SinglePlay").AddComponent<Cafe.Unity.SinglePlay>());
        }

        [Fact]
        public void SystemsAnswerFromTheShippedTables()
        {
            Assert.Empty(Boot());

            var levels = GameSystem.Singleton<LevelSystem>.Current;
            var level = levels.GetLevel((LevelID)802);
            Assert.Equal("雾都寻宝", level.Name);
            Assert.Equal("五人寻宝", levels.GetLevelType((LevelID)802).Name);
            // Piece set 21 must list its four pieces in exactly this order.
            Assert.Equal(new[] { 2101, 2102, 2103, 2104 }, levels.GetPieceSet((PieceSetID)21).Pieces.Select(p => (int)p));
            Assert.Equal("皮帽", InventorySystem.GetItemPrototype((ItemPrototype.ID)1001).Name);
            Assert.Equal("HpMax", Attr.GetName(AttrID.HpMax));
            Assert.Equal("生命上限", Attr.GetDisplay(AttrID.HpMax));
            Assert.Equal(5, GameSystem.Singleton<HeroSystem>.Current.GetHeroInfos().Length);
            Assert.Equal(2, GameSystem.Singleton<SkinSystem>.Current.GetSkinByHero(1).Length);
            Assert.Equal("新手徽章", GameSystem.Singleton<BadgeSystem>.Current.GetBadgeInfo((BadgeID)1).Name);
            Assert.NotEmpty(GameSystem.Singleton<AchievementSystem>.Current.GetAchievements());
        }

        [Fact]
        public void MissingDatabaseIsReportedAndTablesLoadEmpty()
        {
            // A fresh Guid names a new folder, so no database can be found in it.
            var empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "no-assets-" + Guid.NewGuid())).FullName;
            Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS", empty);
            try
            {
                Assert.Contains(Boot(), line => line.Contains("w_level") && line.Contains("read failed"));
                Assert.Empty(GameSystem.Singleton<HeroSystem>.Current.GetHeroInfos());
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS", null);
                // App.SqliteDb is set back to the shipped database as well as the variable.
                App.SqliteDb = Cafe.Unity.Utility.GetPathInStreamingAssets("landemex.db");
            }
        }
    }
}
