/*
 * Opens the city lobby against a loopback server that runs lobby-screens.txt, then walks each
 * screen from its button, checking texts and sprites and the bytes each action sends. Lobby waits
 * for the lobby window 2_2_7 and for an optional condition on state the screen needs. Click runs
 * one frame after each click. Paths starting with '/' reach layers under UIRoot, such as the
 * TopMost message box.
 */
using System;
using System.IO;
using System.Linq;
using Cafe;
using Cafe.Model;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The city lobby's screens, opened by NewMainUIWindows' buttons, against the server stand-in with login.txt and
    // lobby-screens.txt (as stubs/Server/scripts/lobby-*.in run them from the Player).
    [Collection("host")]
    public class LobbyTests
    {
        /// <summary>
        /// The optional fetched condition holds back the start until the data the test needs has
        /// been received. Without it, the test waits only for the window.
        /// </summary>
        static StandInServer Lobby(Func<bool> fetched = null)
        {
            var server = Online.InWorld(Online.Script("lobby-screens.txt"));
            Assert.True(Online.Until(() => Online.At("2_2_7") != null && (fetched == null || fetched())));
            return server;
        }

        // The items of a list in a window ("2_2_10/BadgeIconList/Viewport/Content": ResId 2,2,10), their texts.
        static Transform[] Items(string list) { return Online.At(list).transform.Cast<Transform>().ToArray(); }
        /// <summary>
        /// For each item of the list, reads the Text of its named child, in list order.
        /// </summary>
        static string[] Texts(string list, string child) { return Items(list).Select(t => t.Find(child).GetComponent<Text>().text).ToArray(); }
        static string Text(string path) { return Online.At(path).GetComponent<Text>().text; }
        /// <summary>
        /// Returns the name of the Image's sprite, which the tests use to tell the icons apart.
        /// </summary>
        static string Sprite(Component c) { return c.GetComponent<Image>().sprite.name; }

        static void Click(GameObject target)
        {
            Host.Click(target);
            Host.Run(1, 0.05f);
        }

        /// <summary>
        /// A leading '/' is resolved under Singleton_UIManager/UIRoot; any other path goes through
        /// Online.At.
        /// </summary>
        static void Click(string path) { Click(path.StartsWith("/") ? GameObject.Find("Singleton_UIManager/UIRoot" + path) : Online.At(path)); }

        [Fact]
        public void HeadAndBadgesShowTheServersRoleAndSendAChoiceAndAGain()
        {
            // Waits until badge 2 is both owned and worn, because the screen below depends on
            // both.
            using (var server = Lobby(() => BadgeSystem.Current.HasBadge((BadgeID)2) && RoleSystem.Myself().Badge == 2))
            {
                // the lobby's header: the role's name, and its honor and gold as the server sends them
                Assert.True(Online.Until(() => Text("2_2_7/Top/playinfo/money") == "5000"));
                Assert.Equal(("Tester", "1200"), (Text("2_2_7/Top/name"), Text("2_2_7/Top/playinfo/honor")));
                Click("2_2_7/Top/head");
                Assert.Equal(("Tester", "2"), (Text("2_2_21/name"), Sprite(Online.At("2_2_21/BadgeImage").transform)));
                Click("2_2_21/closeBtn");

                // badge 2 worn, 1 owned, 3 not: the worn one does nothing, 1 is chosen, 3 is gained
                Click("2_2_7/Top/playinfo/medal ");
                const string list = "2_2_10/BadgeIconList/Viewport/Content";
                Assert.Equal(new[] { "新手徽章", "寻宝达人", "常胜将军" }, Texts(list, "badgeName"));
                // Two of three badges are owned. The first item is marked badgeHas and the second,
                // the worn one, badgeUse.
                Assert.Equal(("2/3", "badgeHas", "badgeUse"), (Text("2_2_10/Honor/honorNumber"), Items(list)[0].GetChild(2).name, Items(list)[1].GetChild(2).name));
                // The worn badge is clicked first, then badge 1. Only badge 1 sends a select, with
                // 1 as a 4-byte little-endian value.
                Click(Items(list)[1].gameObject);
                Click(Items(list)[0].gameObject);
                Assert.Equal(new byte[] { 1, 0, 0, 0 }, server.Sent("C2S_BADGE_SELECT"));
                Assert.True(Online.Until(() => Items(list)[0].GetChild(2).name == "badgeUse", 5));
                Click(Items(list)[2].gameObject);
                Assert.Equal(new byte[] { 3, 0, 0, 0 }, server.Sent("C2S_BADGE_GAIN"));
                // Gaining badge 3 raises the count to 3/3.
                Assert.True(Online.Until(() => Text("2_2_10/Honor/honorNumber") == "3/3", 5));
                // Exactly one select was sent, so the click on the worn badge sent nothing.
                Assert.Single(server.Lines, l => l.StartsWith("recv C2S_BADGE_SELECT"));
                Click("2_2_10/closeBtn");
                Click("2_2_7/Top/head");
                // After the choice, the head window shows badge 1's sprite.
                Assert.Equal("1", Sprite(Online.At("2_2_21/BadgeImage").transform));
            }
        }

        [Fact]
        public void EncyclopediaShowsTheChosenHero()
        {
            using (Lobby())
            {
                Click("2_2_7/Top/encyclopedias");
                Assert.Equal("身轻如燕，擅长奔袭。", Text("2_2_11/bg4/Text1"));
                Click("2_2_11/bg3/Tegong/Viewport/Content/TegongIcon2");
                // Choosing the second hero icon replaces the description and shows sprite "11".
                Assert.Equal(("以冰封敌，控制全场。", "11"), (Text("2_2_11/bg4/Text1"), Sprite(Online.At("2_2_11/bg4/Image/Image").transform)));
            }
        }

        [Fact]
        public void AchievementsAreFetchedAndTheFinishedOneIsClaimed()
        {
            using (var server = Lobby())
            {
                Click("2_2_7/Bottom/achievement ");
                const string list = "2_2_9/Hz/Badge/Viewport/BadgeIconList";
                // Waits for all three achievements to arrive before reading them.
                Assert.True(Online.Until(() => Items(list).Length == 3, 5));
                Assert.Equal(new[] { "1/1", "4/10", "20/20" }, Texts(list, "value"));
                // to claim, under way, claimed: the one under way does nothing
                Assert.Equal(new[] { "19", "20", "18" }, Items(list).Select(t => Sprite(t.Find("interactive"))));
                Click(Items(list)[1].Find("interactive").gameObject);
                Click(Items(list)[0].Find("interactive").gameObject);
                // Clicking the under-way item sends nothing. Clicking the first item sends its id
                // 1 as two bytes.
                Assert.Equal(new byte[] { 1, 0 }, server.Sent("C2S_ACHIEVEMENT_AWARD"));
                // After the claim, the first item shows the claimed sprite 18.
                Assert.True(Online.Until(() => Items(list).Length == 3 && Sprite(Items(list)[0].Find("interactive")) == "18", 5));
                Assert.Single(server.Lines, l => l.StartsWith("recv C2S_ACHIEVEMENT_AWARD"));
            }
        }

        [Fact]
        public void FriendListShowsTheKeptRolesAndACardDeletesThroughTheMessageBox()
        {
            using (var server = Lobby())
            {
                Click("2_2_7/Bottom/friend");
                const string list = "2_2_1/mainPage/friendList/Viewport/Content";
                Assert.True(Online.Until(() => Items(list).Length == 2, 5));
                Assert.Equal(new[] { "Ann", "Bob" }, Texts(list, "name"));
                Click(Items(list)[0].Find("head").gameObject);
                Assert.Equal("Ann", Text("2_2_4/name"));
                Click("2_2_4/delete");
                Assert.Equal("是否删除好友?", GameObject.Find("Singleton_UIManager/UIRoot/TopMost/1(Clone)/Text").GetComponent<Text>().text);
                Click("/TopMost/1(Clone)/Cancel");
                // After the message box's Cancel is clicked, del_friend_req carries id 31 as four
                // bytes, and only the second friend stays listed.
                Assert.Equal(new byte[] { 31, 0, 0, 0 }, server.Sent("del_friend_req"));
                Assert.True(Online.Until(() => Texts(list, "name").SequenceEqual(new[] { "Bob" }), 5));
            }
        }

        [Fact]
        public void AskingFriendsAreTakenOrClearedAndSearchSendsTheTypedName()
        {
            using (var server = Lobby())
            {
                Click("2_2_7/Bottom/friend");
                Click("2_2_1/pg3");
                const string asking = "2_2_1/applyList/applyList/Viewport/Content";
                Assert.True(Online.Until(() => Items(asking).Length == 2, 5));
                Assert.Equal(new[] { "Cid", "Dan" }, Texts(asking, "name"));
                Click(Items(asking)[0].Find("Yes").gameObject);
                // The body is one decision byte followed by the role id: 1 with 33 takes the first
                // asking role.
                Assert.Equal(new byte[] { 1, 33, 0, 0, 0 }, server.Sent("deal_apply_friend_req"));
                Click("2_2_1/applyList/clear");
                Click("/TopMost/1(Clone)/Cancel");
                // Clear followed by Cancel answers 0 for each asking role listed, 33 then 34, and
                // the list empties.
                Assert.Equal(new byte[] { 0, 33, 0, 0, 0 }, server.Sent("deal_apply_friend_req"));
                Assert.Equal(new byte[] { 0, 34, 0, 0, 0 }, server.Sent("deal_apply_friend_req"));
                Assert.Empty(Items(asking));

                // an empty search finds no one; "Ev" finds two
                Click("2_2_1/pg2");
                const string found = "2_2_1/addFriend/findList/Viewport/Content";
                Click("2_2_1/addFriend/FindFile/find");
                // An empty search sends 32 zero bytes.
                Assert.Equal(new byte[32], server.Sent("C2S_ROLE_SEARCH"));
                Assert.True(Online.Until(() => server.Lines.Any(l => l.StartsWith("send S2C_ROLE_SEARCH")), 5));
                // Two frames run after the server's answer so the empty result is applied before
                // the list is checked.
                Host.Run(2, 0.05f);
                Assert.Empty(Items(found));
                Online.At("2_2_1/addFriend/FindFile").GetComponent<InputField>().text = "Ev";
                Click("2_2_1/addFriend/FindFile/find");
                Assert.True(Online.Until(() => Items(found).Length == 2, 5));
                Assert.Equal(new[] { "Eve", "Eva" }, Items(found).Select(t => t.GetComponent<Text>().text));
                Click(Items(found)[0].gameObject);
                // The friend request carries the first found name in a 32-byte field.
                Assert.Equal(Online.Body(("Eve", 32)), server.Sent("apply_friend_req"));
            }
        }

        [Fact]
        public void ShopBuysAndRaisesTheBagToTheLastLevelAndTheWarehouseListsTheBackpack()
        {
            // Waits for bag level 2 so the upgrade below starts from a known level.
            using (var server = Lobby(() => RoleSystem.Myself().BagLevel == 2))
            {
                Click("2_2_7/Bottom/warehouse");
                const string bag = "2_2_17/ItemList/Viewport/Content";
                // The backpack items show their counts, 5 and 10.
                Assert.Equal(new[] { "5", "10" }, Items(bag).Select(t => t.GetComponent<Text>().text));
                Click(Items(bag)[1].gameObject);
                Assert.Equal("强化石", Text("2_2_17/ItemName"));
                Click("2_2_17/closeBtn");

                // today's shelf; its first goods bought; the bag from level 2 to 3, the last, where its button goes
                Click("2_2_7/Bottom/shop");
                const string shelf = "2_2_5/itemList/itemList";
                // The shelf id is 60000 plus the day of the week, with Sunday as 0; on a Wednesday
                // it is 60003.
                var goods = GameSystem.Singleton<MallSystem>.Current.GetShelfItems((MallShelf.ID)((int)DateTime.Today.DayOfWeek + 60000));
                Assert.Equal(goods.Select(g => g.Name), Texts(shelf, "name"));
                Click(Items(shelf)[0].Find("Image").gameObject);
                // Buying sends the goods id and a count of 1.
                Assert.Equal(Online.Body((uint)goods[0].Id, 1u), server.Sent("C2S_MALL_BUY"));
                Click("2_2_5/btn4");
                // At level 2 the button offers lv3.
                Assert.Equal(("2", "升级背包到lv3"), (Text("2_2_5/BagUp/level"), Text("2_2_5/BagUp/updateBtn/ut1")));
                Click("2_2_5/BagUp/updateBtn");
                Assert.NotNull(server.Sent("C2S_BAG_LEVELUP"));
                Assert.True(Online.Until(() => Text("2_2_5/BagUp/level") == "3", 5));
                // Once level 3 is reached, the upgrade button is gone.
                Assert.Null(Online.At("2_2_5/BagUp/updateBtn"));
                Click("2_2_5/closeBtn");

                Click("2_2_7/Bottom/warehouse");
                // The warehouse now lists three items, one more than before the purchase.
                Assert.Equal(3, Items(bag).Length);
            }
        }

        [Fact]
        public void SkinhouseListsTheSkinsGreysThoseNotOwnedAndNamesTheChosenOne()
        {
            // Waits until skin 201 is owned, so the grey marks are read after the server's skins
            // have arrived.
            using (Lobby(() => SkinSystem.Current.HasSkin((HeroSkinID)201)))
            {
                Click("2_2_7/Bottom/skin");
                const string list = "2_2_16/SkinList/Viewport/Content";
                Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Items(list).Select(Sprite));
                // the skins not owned are grey: of 101, 102, 201, 202, ... the server gave 101 and 201
                Assert.Equal(new[] { false, true, false, true, true, true }, Items(list).Select(i => i.GetComponent<UnityEngine.UI.Image>().material.name.Contains("Gray")));
                Click(Items(list)[1].gameObject);
                // Choosing the second skin shows its name.
                Assert.Equal("飞侠·夜行", Text("2_2_16/SkinName"));
            }
        }
    }
}
