/*
 * Runs KidsGame from its launch component against a local StandInServer and checks both the
 * windows and the HTTP requests the game makes. Start resets the player, points the client at the
 * server's port, sets the device id and presses login. Whether the binding window or the lobby
 * follows depends on the device id. Windows are found by paths that start with their ResId, and
 * each Click runs one frame so the UI can react before the next step. Assertions read the request
 * log through Asked, which trims each line to its path and arguments.
 */
using System;
using System.IO;
using System.Linq;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // KidsGame from its first scene, as the Player builds it, against the backend stand-in's sample answers.
    [Collection("host")]
    public class KidsGameTests
    {
        /// <summary>
        /// Must run before any UI step. It clears Online.Log under its lock, passes port 0 and
        /// reads HttpPort back into TestServer, and sets the device id before the launch component
        /// exists, because the login check sends that id as uuid. Two frames let the first scene
        /// build before the login button is clicked.
        /// </summary>
        static StandInServer Start(string device)
        {
            Play.Reset();
            Host.EchoLog = false;
            lock (Online.Log) Online.Log.Clear();
            var server = new StandInServer(0, "", Path.Combine(Online.Root, "stubs/Server/kidsgame"));
            KidsGame.Client.TestServer = "http://127.0.0.1:" + server.HttpPort;
            SystemInfo.deviceUniqueIdentifier = device;
            new GameObject("KidsGame").AddComponent<WelvaBex.KidsGameLaunch>().video = new GameObject("video").AddComponent<AudioSource>();
            Host.Run(2, 0.05f);
            Click("2_2_1/login/btn");
            return server;
        }

        // A text of a window ("2_2_11/center1/mail": ResId 2,2,11), the paths the backend was asked.
        static string Text(string path) { return Online.At(path).GetComponent<Text>().text; }
        /// <summary>
        /// Cuts each logged line at its first '/', keeping text like "/login/checkLogin
        /// uuid=kid-1" for comparison.
        /// </summary>
        static string[] Asked(StandInServer server) { return server.Lines.Select(l => l.Substring(l.IndexOf('/'))).ToArray(); }

        /// <summary>
        /// Runs one 0.05 s frame after the click so the handlers and any new window are in place
        /// before the next lookup.
        /// </summary>
        static void Click(string path)
        {
            Host.Click(Online.At(path));
            Host.Run(1, 0.05f);
        }

        [Fact]
        public void NewDeviceBindsItsPhoneAfterAWrongCodePicksARoleAndLogsOutToLogin()
        {
            using (var server = Start("new-device"))
            {
                Online.At("2_2_1/binding/phone").GetComponent<InputField>().text = "13800000000";
                Click("2_2_1/binding/getcode");
                // The first code is wrong, so the binding window keeps its "ts" hint; the second
                // code binds and the hint is gone. Before each bind, 90 frames of 0.05 s let 4.5 s
                // of game time pass.
                foreach (var code in new[] { "111111", "123456" })
                {
                    Online.At("2_2_1/binding/Code").GetComponent<InputField>().text = code;
                    Host.Run(90, 0.05f);
                    Click("2_2_1/binding/bind");
                    Assert.Equal(code == "111111", Online.At("2_2_1/binding/Code/ts") != null);
                }
                // Picking Player1 sends a player update with roleId=2. The chain then goes through
                // info and settings to quit, which returns to the login button with no role
                // selection left.
                Click("2_2_1/select/c/Player1");
                Click("2_2_1/select/select");
                Click("2_2_11/center1/info");
                Click("2_2_13/center/setting");
                Click("2_2_14/center/quit");
                Assert.Equal("登陆", Text("2_2_1/login/btn"));
                Assert.Null(Online.At("2_2_1/select"));
                // The first four requests follow the flow in order: the device check, the SMS
                // request, then one login per code typed.
                Assert.Equal(new[] { "/login/checkLogin  uuid=new-device", "/login/sendSMS  phone=13800000000",
                    "/login/login  uuid=new-device&phone=13800000000&code=111111", "/login/login  uuid=new-device&phone=13800000000&code=123456" },
                    Asked(server).Take(4));
                Assert.Contains(Asked(server), l => l.StartsWith("/player/update ") && l.Contains("roleId=2"));
                // Logout is the last request and uses the playerId and token that login returned.
                Assert.Equal("/login/loginOut  playerId=1001&token=t1001", Asked(server).Last());
            }
        }

        [Fact]
        public void KnownDeviceGoesToTheLobbyWhichShowsThePlayerAndBadgesAndAMailIsReadRewardedAndDeleted()
        {
            using (var server = Start("kid-1"))
            {
                // A known device goes straight to the lobby, where the mail button shows its "new"
                // mark.
                Assert.NotNull(Online.At("2_2_11/center1/mail/new"));
                Click("2_2_11/center1/info");
                Assert.Equal(new[] { "小明", "实验小学", "王老师" }, new[] { "center/nickname", "center/school", "center/name/Text" }.Select(p => Text("2_2_13/" + p)));
                // The info window lists two badges under photo/group.
                Assert.Equal(2, Online.At("2_2_13/center/photo/group").transform.childCount);
                Click("2_2_11/center2/gift");
                Assert.Equal("由于你的杰出表现获得了来自王老师的奖励哦", Text("2_2_11/center2/c/text2"));
                Click("2_2_11/center1/mail");
                // Two mails are listed. The first one's Review opens window 2_2_16, and its close
                // leaves a single mail.
                Assert.Equal(2, Online.At("2_2_11/mail/Scroll View/Viewport/Content").transform.childCount);
                Click("2_2_11/mail/Scroll View/Viewport/Content/10(Clone)/state3/Review");
                Assert.NotNull(Online.At("2_2_16/list/19(Clone)"));
                Click("2_2_11/mail/Scroll View/Viewport/Content/10(Clone)/close");
                // The remaining first item is the homework mail, and it shows its date.
                Assert.Equal("2018/12/31", Text("2_2_11/mail/Scroll View/Viewport/Content/10(Clone)/time"));
                // the homework mail left shows its course and that the homework is not done
                Assert.Equal(("第二课", "未完成"), (Text("2_2_11/mail/Scroll View/Viewport/Content/10(Clone)/state1/name"), Text("2_2_11/mail/Scroll View/Viewport/Content/10(Clone)/state1/result")));
                Assert.Equal(1, Online.At("2_2_11/mail/Scroll View/Viewport/Content").transform.childCount);
                // Only reward and delete requests are kept, and they must appear in this order:
                // mail 3 is rewarded then deleted, then mail 1 gets its homework reward and is
                // deleted.
                Assert.Equal(new[] { "/mail/receiveReward  playerId=1001&token=t1001&mailId=3", "/mail/del  playerId=1001&token=t1001&mailId=3",
                    "/mail/homeworkReward  playerId=1001&token=t1001&mailId=1", "/mail/del  playerId=1001&token=t1001&mailId=1" },
                    Asked(server).Where(l => l.StartsWith("/mail/receiveReward") || l.StartsWith("/mail/del") || l.StartsWith("/mail/homeworkReward")));
            }
        }

        // Course c, item i: the game of Config/Class/2_c_i.mcfg opens; the newest window's root.
        static string Open(int course, int item)
        {
            // Needs the course window 2_2_3 to be open. The newest window is the last child of the
            // Normal layer. The helper waits until a different child is last, then strips the
            // "0_0_ResId: " prefix from its name, which yields ids such as "2_2_4".
            Click("2_2_3/c/ButtonList/" + course);
            var normal = GameObject.Find("Singleton_UIManager/UIRoot/Normal").transform;
            var before = normal.GetChild(normal.childCount - 1);
            Click("2_2_5/c/item" + item);
            Assert.True(Online.Until(() => normal.GetChild(normal.childCount - 1) != before));
            return normal.GetChild(normal.childCount - 1).name.Substring("0_0_ResId: ".Length);
        }

        static void Keys(string window, params int[] keys)
        {
            // Keys 0 to 7 are musicBtn1_0 to musicBtn1_7, and higher keys go to musicBtn2 with 8
            // subtracted; for example, key 10 is musicBtn2/musicBtn2_2.
            foreach (var key in keys) Click(window + (key < 8 ? "/musicBtn1/musicBtn1_" + key : "/musicBtn2/musicBtn2_" + (key - 8)));
        }

        [Fact]
        public void EachCourseItemOpensItsGameFromItsConfigAndARightAndAWrongAnswerScoreAsTheCodeRules()
        {
            using (var server = Start("kid-1"))
            {
                Click("2_2_11/center1/class");
                Click("2_2_11/classPop/center/class2");
                // Opening class2 lists twelve course buttons.
                Assert.Equal(12, Online.At("2_2_3/c/ButtonList").transform.childCount);
                Assert.Equal("2_2_4", Open(1, 1));
                // the player's pause and play: the song goes on from where it stood
                var audio = Online.At("2_2_4").GetComponent<AudioSource>();
                // Waits until more than 1 s of the song has played, so that a pause has a nonzero
                // position to keep.
                Assert.True(Online.Until(() => audio.time > 1));
                Click("2_2_4/l/ButtonList/s");
                var paused = audio.time;
                Click("2_2_4/l/ButtonList/p");
                // After "s" then "p", the song position is at most 0.1 s past where it was paused,
                // so play resumed rather than restarted.
                Assert.InRange(audio.time, paused, paused + 0.1f);
                Assert.True(Online.Until(() => Online.At("2_2_4/16(Clone)/info") != null));
                Assert.Equal(new[] { "小星星", "两只老虎" }, Online.At("2_2_4/r/l/Scroll View/Viewport/Content").transform.GetChildren().Select(t => t.Find("Name").GetComponent<Text>().text));
                // The "r" button is clicked without running a frame, so it and return are handled
                // in the same frame.
                Host.Click(Online.At("2_2_4/l/ButtonList/r"));
                Click("2_2_4/l/return");
                // The condition never holds, so this waits out the full 2.5 s before the next
                // window is opened.
                Online.Until(() => false, 2.5);
                Assert.Equal("2_2_107", Open(1, 2));
                Keys("2_2_107", 0, 1, 2);
                // Keys 0, 1 and 2 score 100%. After "enter", the round of four keys 0, 4, 1, 2
                // scores 75%.
                Assert.Equal("100%", Text("2_2_107/5(Clone)/info1"));
                Click("2_2_107/5(Clone)/enter");
                Keys("2_2_107", 0, 4, 1, 2);
                Assert.Equal("75%", Text("2_2_107/5(Clone)/info1"));
                Assert.Equal(new[] { "2_2_109", "2_2_101" }, new[] { Open(1, 3), Open(2, 1) });
                // a stroke across the drawing board: the share painted is the score End shows and sends
                var board = Online.At("2_2_101/Center/101(Clone)");
                // Drags from -45 to +45 across the board, then runs DragFrames frames of 0.03 s so
                // the stroke finishes before End is pressed.
                Host.Drag(board, board, new Vector2(-45, 0), new Vector2(45, 0));
                Host.Run(Host.DragFrames, 0.03f);
                Click("2_2_101/End");
                Assert.Equal("2%", Text("2_2_101/5(Clone)/info1"));
                Assert.Equal("2_2_107", Open(2, 2));
                // The newest window is taken once, and its fifteen keys are clicked with no frame
                // between them. They still score 100%.
                var up = GameObject.Find("Singleton_UIManager/UIRoot/Normal").transform.GetChildren().Last().gameObject;
                foreach (var key in new[] { 0, 1, 2, 3, 4, 5, 6, 8, 9, 10, 11, 12, 0, 2, 4 })
                    Host.Click(up.transform.Find(key < 8 ? "musicBtn1/musicBtn1_" + key : "musicBtn2/musicBtn2_" + (key - 8)).gameObject);
                Assert.Equal("100%", up.transform.Find("5(Clone)/info1").GetComponent<Text>().text);
                Assert.Equal("2_2_102", Open(2, 3));
                var drops = Online.At("2_2_102/Center").GetComponentsInChildren<UITwelveDrop>();
                foreach (var drop in drops)
                {
                    // The first drop gets the "r" note and every other drop gets "d", which scores
                    // 92%.
                    Host.Drag(Online.At("2_2_102/musicBtn/" + (drop == drops[0] ? "r" : "d")), drop.gameObject);
                    Host.Run(Host.DragFrames, 0.03f);
                }
                Click("2_2_102/End");
                Assert.Equal("92%", Text("2_2_102/5(Clone)/info1"));
                Assert.Equal(new[] { "2_2_103", "2_2_104", "2_2_105", "2_2_106" }, new[] { Open(3, 1), Open(3, 2), Open(3, 3), Open(4, 1) });
                Assert.Equal("把音符拖进小节, 拍数看小节上的数字", Text("2_2_106/13(Clone)/Text"));
                // Each progress update is cut after "courseId=" (9 characters), leaving the course
                // id and the three points. The list reads 75 for the second 2_2_107 round, 2 for
                // the stroke and 92 for the drops.
                Assert.Equal(new[] { "1&completeStatus=0&point1=100&point2=0&point3=0", "1&completeStatus=0&point1=0&point2=100&point3=0",
                    "1&completeStatus=0&point1=0&point2=75&point3=0", "2&completeStatus=0&point1=2&point2=0&point3=0",
                    "2&completeStatus=0&point1=100&point2=100&point3=0",
                    "2&completeStatus=0&point1=100&point2=0&point3=92" },
                    Asked(server).Where(l => l.StartsWith("/progress/update")).Select(l => l.Substring(l.IndexOf("courseId=") + 9)));
                // No step may log an exception.
                Assert.DoesNotContain(Online.Log, l => l.StartsWith("[Exception]"));
            }
        }

        [Fact]
        public void TheVideoListPlaysALessonWithItsCommentsFromTheCacheTheSecondTimeAndAHomeworkVideoIsUploaded()
        {
            using (var server = Start("kid-1"))
            {
                // The video cache is cleared so that the first play has to download.
                if (Directory.Exists(Application.temporaryCachePath + "/video")) Directory.Delete(Application.temporaryCachePath + "/video", true);
                Click("2_2_11/center1/video");
                // One videos request is made for each progress id from 801 to 812, twelve in all,
                // with the id as the last '&' argument.
                Assert.Equal(Enumerable.Range(801, 12).Select(id => "progressId=" + id), Asked(server).Where(l => l.StartsWith("/progress/videos")).Select(l => l.Split('&').Last()));
                Assert.Equal("第1课", Text("2_2_8/Scroll View/Viewport/Content/18(Clone)/t/t/Text"));
                // The lesson is played twice. Its two comments show each time, and the file must
                // be in the cache before returning.
                for (int play = 0; play < 2; play++)
                {
                    Click("2_2_8/Scroll View/Viewport/Content/18(Clone)/c/17(Clone)");
                    Assert.Equal(new[] { "节奏很准, 继续加油", "5\"" }, Online.At("2_2_16/list").transform.GetChildren().Select(t => t.Find("Text").GetComponent<Text>().text));
                    Assert.True(Online.Until(() => File.Exists(Application.temporaryCachePath + "/video/701.mp4")));
                    Click("2_2_16/return");
                }
                // Only one download request is made for 701.mp4, so the second play comes from the
                // cache.
                Assert.Single(Asked(server), l => l.StartsWith("/video/701.mp4"));
                Click("2_2_11/center1/class");
                Click("2_2_11/classPop/center/class2");
                Assert.Equal("2_2_109", Open(1, 3));
                Click("2_2_109/bg/ClassVIdeo");
                // Of the three homework video entries, only the first two have their first child
                // active.
                Assert.Equal(new[] { true, true, false }, Online.At("2_2_109/bg/VideoList").transform.GetChildren().Select(t => t.GetChild(0).gameObject.activeSelf));
                var recorded = Path.GetTempFileName();
                File.WriteAllText(recorded, "a recorded video");
                // Sends onVideo with the recorded file's path to the "video" object. The upload
                // then goes out as a multipart form, with progressId 801 as a field.
                GameObject.Find("video").SendMessage("onVideo", recorded);
                Assert.Equal("作业已上传, 等老师点评吧", Text("2_2_109/bg/if"));
                Assert.Contains(Asked(server), l => l.StartsWith("/video/upload") && l.Contains("name=progressId\r\n\r\n801"));
            }
        }
    }
}
