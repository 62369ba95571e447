using System;
using System.IO;
using System.Linq;
using Cafe;
using Server;
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Login;
using WelvaBex.Managers.UI;
using Xunit;

namespace Game.Tests
{
    // The Landemex lobby from the program's start: its loading screen, message box, match room and logout.
    [Collection("host")]
    public class LobbyUITests
    {
        /// <summary>Logged in with login.txt and the scripts given, until the city's lobby is on screen.</summary>
        internal static StandInServer InLobby(params string[] scripts)
        {
            var server = Online.Start(string.Join("\n", scripts.Select(Online.Script).Prepend(Online.LoginScript)));
            Assert.True(Online.Until(() => UIManager.Current.GetGameWindow<NewMainUIWindows>()?.IsShown == true), string.Join("\n", Online.Log));
            return server;
        }

        /// <summary>An object of the window of ResId 2,2,c by its path under the window's root.</summary>
        static GameObject At(int c, string path) { return Online.At("2_2_" + c + "/" + path); }

        [Fact]
        public void TheCityLoadsBehindItsTipAndTheLobbyShowsPushesAndAsksAboutAnInvite()
        {
            using (var server = InLobby("lobby.txt"))
            {
                // the city's loading screen: a tip of w_msg_loading, 100 %, hidden once the scene is up
                var loading = UIManager.Current.GetLayer(WindowLayer.Loading).Find("92(Clone)/103 loading").gameObject;
                Assert.False(loading.activeInHierarchy);
                Assert.Equal("加载中..100%", loading.transform.Find("Progress").GetComponent<Text>().text);
                Assert.Contains(loading.transform.Find("Text").GetComponent<Text>().text, new[] { "集齐四张藏宝图碎片即可获胜。", "被电击的敌人会掉落碎片。" });
                Assert.NotNull(server.Sent("get_svr_time_req"));

                // the badge the server set (5606) is on the medal; the invite (3808) asks, and "yes" accepts it
                Assert.True(Online.Until(() => At(7, "Top/playinfo/medal ").GetComponent<Image>().sprite?.name == "2"));
                var box = GameObject.Find("Singleton_UIManager/UIRoot/TopMost/1(Clone)");
                Assert.Equal("是否进入好友7的匹配申请", box.transform.Find("Text").GetComponent<Text>().text);
                Host.Click(box.transform.Find("Cancel").gameObject);
                Assert.Equal(Online.Body(2u, 7u, 1u), server.Sent("C2S_MATCH_INVITE_ACK"));
                Assert.False(box.activeSelf);
            }
        }

        [Fact]
        public void BeginOpensTheMatchRoomWhoseSeatsReadyAndCancelFollowTheServer()
        {
            using (var server = InLobby("match.txt"))
            {
                Host.Click(At(7, "Bg/Begin"));
                Assert.Equal(Online.Body(201u, 1u), server.Sent("C2S_MATCH_TAKE"));
                Assert.True(Online.Until(() => At(6, "Title/GameName") != null));
                Assert.Equal("五人寻宝", At(6, "Title/GameName").GetComponent<Text>().text);
                Color Seat(int i) => At(6, "FriendList/F6/c/icons/" + i + "/hd").GetComponent<Image>().color;
                bool Ready(int i) => At(6, "FriendList/F6/c/icons/" + i + "/c") != null;

                // invite the friend the room lists: the server seats them
                Assert.True(Online.Until(() => FriendSystem.GetFriends().Length == 1));
                Host.Click(At(6, "FriendList/F6/Friend"));
                Host.Click(At(6, "friends/playList/v/c").transform.GetChild(0).Find("add").gameObject);
                Assert.Equal(Online.Body(7u), server.Sent("C2S_MATCH_INVITE"));
                Assert.True(Online.Until(() => Seat(1) == new Color(1, 0, 0)));

                // the bag lists the goods the server gave; a grenade is carried, as many as the bag level (2) allows
                Host.Click(At(6, "R/Bag"));
                var goods = At(6, "bags/House").transform;
                Assert.Equal(new[] { "3", "2" }, Enumerable.Range(0, goods.childCount).Select(i => goods.GetChild(i).GetComponent<Text>().text));
                Host.Click(goods.GetChild(0).gameObject);

                // the hero list dragged one place to the left: the second hero; the skin list is that hero's
                void Drag(int from, int to)
                {
                    var items = At(6, "PlayerList/Viewport/Content").transform;
                    Host.Drag(items.GetChild(from).gameObject, items.GetChild(to).gameObject);
                    Host.Run(Host.DragFrames + 1, 0.03f);
                }
                Host.Click(At(6, "R/Role"));
                Drag(1, 0);
                Assert.Equal("冰女", At(6, "PlayerList/SelectName").GetComponent<Text>().text);
                Host.Click(At(6, "R/Skin"));
                Assert.Equal(1, At(6, "PlayerList/Viewport/Content").transform.childCount);

                // ready: the hero, skin and bag go with it; the room shows the player ready; cancel gives up
                Host.Click(At(6, "Start"));
                Assert.Equal(Online.Body(802u, 2u, 201u, 3001u, 2u), server.Sent("C2S_LEVEL_PREPARE").Take(20).ToArray());
                Assert.NotNull(server.Sent("C2S_MATCH_READYGO"));
                Assert.True(Online.Until(() => Ready(0)));
                Host.Click(At(6, "Start"));
                Assert.NotNull(server.Sent("C2S_MATCH_GIVEUP"));
                // the rival left with the called-off match: their seat is free again
                Assert.True(Online.Until(() => !Ready(0) && Seat(1) == new Color(1, 1, 1)));
                Assert.Equal(new Color(1, 0, 0), Seat(0));

                // back to the first hero; its skin list opens at its last skin, and a drag one place right picks its first
                Host.Click(At(6, "R/Role"));
                Drag(0, 1);
                Host.Click(At(6, "R/Skin"));
                Drag(0, 1);
                Host.Click(At(6, "Start"));
                Assert.Equal(Online.Body(802u, 1u, 101u), server.Sent("C2S_LEVEL_PREPARE").Take(12).ToArray());
            }
        }

        [Fact]
        public void TheServerViewerListsTheLoginsServerAndAChoiceSetsTheSessionAndTheViewer()
        {
            using (var server = Online.Start(""))
            {
                var scene = new GameObject("ServerViewer"); // the launch scene holds it
                new GameObject("info").AddComponent<Text>().transform.SetParent(scene.transform);
                var viewer = scene.AddComponent<LoginServerViewer>();
                Assert.True(Online.Until(() => server.Frames.Length == 1)); // the login start is up and has asked
                Host.Click(viewer.gameObject);
                Host.Click(GameObject.Find("Singleton_UIManager/UIRoot/Normal/0_0_ResId: 6_51_13002/List/Panel/Content/Panel/Panel/Panel_0"));
                Assert.Equal((1, "127.0.0.1:" + server.Port), (Session.Current.serverId, viewer.contenText.text));
            }
        }

        [Fact]
        public void LogoutAndAServerLogoutLogInAgainToTheLobbyInOneGame()
        {
            Host.BuildScene = scene => { if (scene == "gameLaunch") new GameObject("gameLaunch").AddComponent<WelvaBex.GameLaunch>(); };
            try
            {
                using (var server = InLobby())
                {
                    Func<int, bool> lobbyAfterLogin = n => server.Frames.Count(f => f.Id == "C2S_ACCOUNT_LOGIN") == n && UIManager.Current.GetGameWindow<NewMainUIWindows>()?.IsShown == true;
                    Host.Click(At(7, "Bottom/list1"));
                    Host.Click(At(7, "Bottom/infolist/setup"));
                    Host.Click(At(12, "bg/loginOut"));
                    Assert.True(Online.Until(() => lobbyAfterLogin(2)));
                    Assert.Equal(-1, Session.Current.serverId);
                    // one game: the launch scene's second game and log are dropped, the first connection closed
                    Assert.Single(UnityEngine.Object.FindObjectsOfType<Cafe.Unity.ClientGame>());
                    Assert.Single(UnityEngine.Object.FindObjectsOfType<WelvaBex.LogSaveComponent>());
                    Assert.True(Online.Until(() => server.Lines.Any(l => l.StartsWith("closed")), 2));

                    // the server logs the client out: disconnected, back through login to the lobby
                    server.Send("S2C_GAME_LOGOUT", new byte[0]);
                    Assert.True(Online.Until(() => lobbyAfterLogin(3)));
                }
            }
            finally { Host.BuildScene = null; }
        }

        [Fact]
        public void DebugLaunchLogsInToTheLobby()
        {
            // as in a new process: the App's own scene loader, no SceneController yet
            App.Setup((ISceneLoader)typeof(App).Assembly.GetType("Cafe.FarkSceneLoader").BaseType.GetProperty("Current").GetValue(null));
            typeof(SceneController).GetProperty("Instance").SetValue(null, null);
            using (var server = Online.Start(Online.LoginScript, launch: typeof(WelvaBex.DebugLaunch)))
                Assert.True(Online.Until(() => UIManager.Current?.GetGameWindow<NewMainUIWindows>()?.IsShown == true));
        }

        [Fact]
        public void APageWidgetTurnsOnlyItsOwnScrollView()
        {
            Func<string, ScrollPageWidget> paged = name =>
            {
                var go = new GameObject(name);
                go.SetActive(false);
                var content = new GameObject("Content", typeof(RectTransform));
                content.transform.SetParent(new GameObject("Viewport", typeof(RectTransform)).transform, false);
                go.AddComponent<ScrollRect>().content = (RectTransform)content.transform;
                var widget = go.AddComponent<ScrollPageWidget>();
                widget.ScrollViewExtension = go.AddComponent<ScrollRectExtension>();
                go.SetActive(true);
                return widget;
            };
            ScrollPageWidget a = null, b = null;
            Assert.Empty(Play.Run(2, () => { a = paged("A"); b = paged("B"); }));
            a.MaxPage = b.MaxPage = 3;
            a.OnClickNext();
            Assert.Equal((2, 2, 1, 1), (a.Page, a.ScrollViewExtension.Page, b.Page, b.ScrollViewExtension.Page));
        }
    }
}
