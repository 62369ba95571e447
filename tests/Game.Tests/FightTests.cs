using System;
using System.IO;
using System.Linq;
using Cafe;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The fight in a level through its views (FightMainUI, the units' views and HUDs, finishWindows) against the
    // server's login.txt, level.txt and fight.txt, and the tutorial from the lobby's Help.
    [Collection("host")]
    public class FightTests
    {
        const string Hud = "0_0_ResId: 2_2_15/d/";
        const uint Rival = 7;

        /// <summary>A window's object ("0_0_ResId: 2_2_15/d/skill1") or a layer's ("BottomMost/HudRoot") under the UI root.</summary>
        static GameObject At(string path)
        {
            // GameObject.Find returns null until the object exists, which the Until polls below
            // rely on.
            return GameObject.Find("Singleton_UIManager/UIRoot/" + (path.StartsWith("0_0") ? "Normal/" : "") + path);
        }

        static void Click(string path)
        {
            Host.Click(At(path));
            // One frame of 0.05 s so the click's handlers act before the caller checks the wire or
            // the UI.
            Host.Run(1, 0.05f);
        }

        static string[] Tips()
        {
            return At("ToolTip").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        }

        static int Count(StandInServer server, string id)
        {
            return server.Frames.Count(f => f.Id == id);
        }

        /// <summary>Logged in, the lobby's Begin and the match room's Ready: in level 802 with the HUD's pieces and the item points built.</summary>
        static StandInServer InFight()
        {
            var server = Online.Start(Online.LoginScript + "\n" + Online.Script("level.txt") + "\n" + Online.Script("fight.txt"));
            Assert.True(Online.Until(() => At("0_0_ResId: 2_2_7/Bg/Begin") != null));
            Click("0_0_ResId: 2_2_7/Bg/Begin");
            Assert.True(Online.Until(() => At("0_0_ResId: 2_2_6/Start") != null));
            Click("0_0_ResId: 2_2_6/Start");
            // Every test starts with the last clue's icon set, doodad 11 built and the rival
            // present. The log is the failure message.
            Assert.True(Online.Until(() => At(Hud + "Left/clue4/bg") != null && At(Hud + "Left/clue4/bg").GetComponent<Image>().sprite != null
                && ItemController.getNodeById(11) != null && EnemyManage.Instance.GetUnit((UnitID)Rival) != null), string.Join("\n", Online.Log));
            return server;
        }

        [Fact]
        public void TheHudShowsThePiecesAClueGrabAndSubmitSendTheirRequests()
        {
            using (var server = InFight())
            {
                // the four pieces of the map (icons 1-4), not yet found
                Assert.Equal(new[] { "1", "2", "3", "4" }, Enumerable.Range(1, 4).Select(i => At(Hud + "Left/clue" + i + "/bg").GetComponent<Image>().sprite.name));
                // a clue points the local player's HUD at the piece's two doodads, 11 at (5, 5) and 12 at (15, 5)
                Click(Hud + "Left/clue1/bg");
                Host.Run(1, 0.05f);
                Assert.Equal(new[] { "70m", "70m" }, new[] { "s1", "s2" }.Select(s => Player.Current.HudComponent.transform.Find(s + "/" + s + "_0").GetComponent<Text>().text));

                // standing on doodad 11, the explore button grabs: the piece is found and carried
                Player.Current.SetPos(5, 5);
                Click(Hud + "skill1");
                Assert.Equal(Online.Body(11u), server.Sent("C2S_DOODAD_TOUCH"));
                Assert.True(Online.Until(() => Tips().Contains("你搜索到了“藏宝图”线索碎片1"), 5));
                // an empty doodad says so
                Player.Current.SetPos(15, 5);
                // The explore button is pressed again only once no cooldown is left for skill
                // 3000.
                Host.Run(1, 0.05f);
                Assert.True(Online.Until(() => CdManager.Current.GetTimeBySkill(3000) == null, 5));
                Click(Hud + "skill1");
                Assert.Equal(Online.Body(12u), server.Sent("C2S_DOODAD_TOUCH"));
                Assert.True(Online.Until(() => Tips().Contains("空空如也"), 5));

                // stepping onto the submit point (20, 5) hands the carried piece in
                Player.Current.SetPos(10, 10);
                Host.Run(1, 0.05f);
                Player.Current.SetPos(20, 5);
                Assert.Equal(Online.Body(2101u), server.Sent("C2S_PIECE_SUBMIT"));
            }
        }

        [Fact]
        public void ASkillButtonCastsThroughThePlayersSkillsAndASecondPressIsRefusedWhileCooling()
        {
            using (var server = InFight())
            {
                // the hero skill (hero 1: 4101, 30 s)
                Click(Hud + "skillMap/skill2");
                Assert.Equal(4101u, BitConverter.ToUInt32(server.Sent("C2S_UNIT_ATTACK16"), 0));
                Click(Hud + "skillMap/skill2");
                // A false condition just lets 0.5 s pass, giving a wrongly sent second cast time
                // to reach the frames.
                Online.Until(() => false, 0.5);
                Assert.Equal(1, Count(server, "C2S_UNIT_ATTACK16"));
                Assert.Contains("技能冷却未完成", Tips());
                // The countdown label shows the skill's full 30 s.
                Assert.Equal("30", At(Hud + "skillMap/skill2/skillImage2").GetComponentInChildren<Text>().text);

                // the shock (1000) only near a player of another force
                Click(Hud + "skillMap/skill3");
                Assert.Contains("需靠近玩家才可释放", Tips());
                var rival = EnemyManage.Instance.GetUnit((UnitID)Rival).transform.position;
                // One unit beside the rival, near enough for the shock.
                Player.Current.SetPos(rival.x - 1, rival.y);
                Click(Hud + "skillMap/skill3");
                Assert.True(Online.Until(() => Count(server, "C2S_UNIT_ATTACK16") == 2, 5));
                Assert.Equal(1000u, BitConverter.ToUInt32(server.Frames.Last(f => f.Id == "C2S_UNIT_ATTACK16").Body, 0));

                // goods in the carry bag (3001, the grenade: skill 5001) take the first item button, refreshed at each
                // notice of the bag; a press casts it once
                server.Send("S2C_BACKPACK_ITEM_LIST", Wire.Pad(128, 101ul, 3001u, 2u));
                server.Send("S2C_BACKPACK_ITEM_LIST", Wire.Pad(128, 101ul, 3001u, 1u));
                Assert.True(Online.Until(() => InventorySystem.GetItem((Cafe.Model.ItemID)101)?.Quantity == 1, 5));
                Click(Hud + "ItemL/item1");
                Online.Until(() => false, 0.5);
                // Exactly three casts in order: the refused second hero press added none.
                Assert.Equal(new[] { 4101u, 1000u, 5001u }, server.Frames.Where(f => f.Id == "C2S_UNIT_ATTACK16").Select(f => BitConverter.ToUInt32(f.Body, 0)));
            }
        }

        [Fact]
        public void TheJoystickMovesTheLocalPlayersViewAndItsMovesGoOut()
        {
            using (var server = InFight())
            {
                var from = Player.Current.transform.position;
                ETCInput.Hold("LeftJoystick", 1, 0);
                Online.Until(() => false, 1);
                ETCInput.Hold("LeftJoystick", 0, 0);
                var to = Player.Current.transform.position;
                // Holding right for 1 s must move 1.5 to 4 units along x with y unchanged.
                Assert.InRange(to.x - from.x, 1.5f, 4f);
                Assert.Equal(from.y, to.y);
                // Positions go out in hundredths, so a sent x above from.x * 100 + 100 means a
                // move reported more than one unit ahead.
                Assert.Contains(server.Frames, f => f.Id == "move_req" && BitConverter.ToInt32(f.Body, 0) > (int)(from.x * 100) + 100);
            }
        }

        [Fact]
        public void BornAndDeadStatesTellTheLocalPlayerWhetherToSendItsMoves()
        {
            using (var server = InFight())
            {
                // state i+1 is bit i: born (1) keeps the halts going, the corpse (7, bit 6) stops them
                server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)Cafe.Model.AttrID.State, 1u));
                Online.Until(() => false, 0.5);
                // Halts are counted across two 0.5 s windows. The count must grow while born and
                // stay flat once dead.
                var halts = Count(server, "move_to_halt_req");
                Online.Until(() => false, 0.5);
                Assert.True(Count(server, "move_to_halt_req") > halts);
                // 1u << 6 is 64, the bit for state 7.
                server.Send("S2C_ROLE_ATTR_NTF", Online.Body(1u, (uint)Cafe.Model.AttrID.State, 1u << 6));
                Online.Until(() => false, 0.5);
                halts = Count(server, "move_to_halt_req");
                Online.Until(() => false, 0.5);
                Assert.Equal(halts, Count(server, "move_to_halt_req"));
            }
        }

        [Fact]
        public void EachNpcKindGetsItsViewAndTouchesSendTheirRequests()
        {
            using (var server = InFight())
            {
                Entity View(uint unit) => (Entity)GameUnit.GetEntity((UnitID)unit);
                // Waiting on the last NPC, 0x8000000B, means all five views exist before their
                // types are checked.
                Assert.True(Online.Until(() => View(0x8000000B) != null, 5));
                Assert.Equal(new[] { typeof(Trap), typeof(TouchNpc), typeof(AnimatedNpc), typeof(AlertNpc), typeof(RechargeNpc) },
                    new uint[] { 0x80000007, 0x80000008, 0x80000009, 0x8000000A, 0x8000000B }.Select(u => View(u).GetType()));

                // the charging post's button, within reach
                Host.Click(View(0x8000000B).transform.Find("3(Clone)/it").gameObject);
                Assert.Equal(Online.Body(0x8000000Bu), server.Sent("role_touch_npc_req"));
                // the supply box is touched by walking up to it
                Player.Current.SetPos(7.5f, 7f);
                // Count 2: the button touch, then the walk-up touch of 0x80000008.
                Assert.True(Online.Until(() => Count(server, "role_touch_npc_req") == 2, 5));
                Assert.Equal(Online.Body(0x80000008u), server.Frames.Last(f => f.Id == "role_touch_npc_req").Body);
            }
        }

        [Fact]
        public void AnotherPlayersEmoteShowsOnItsHud()
        {
            using (var server = InFight())
            {
                Click("BottomMost/HudRoot/1(Clone)/ShowExperssion");
                Click("BottomMost/HudRoot/1(Clone)/9(Clone)/c/2");
                Assert.NotNull(server.Sent("chat_req"));
                // the rival's answer (chat_rsp on channel 108, "27") shows on the rival's HUD as mine shows on mine
                var rival = ((Character)EnemyManage.Instance.GetUnit((UnitID)Rival)).HudComponent.transform.Find("Experssion").gameObject;
                Assert.True(Online.Until(() => rival.activeSelf, 5));
                Assert.Equal("27", rival.GetComponent<Image>().sprite.name);
            }
        }

        [Fact]
        public void TheSettlementShowsTheRowsAndReturnGoesBackToTheLobby()
        {
            using (var server = InFight())
            {
                Player.Current.SetPos(5, 5);
                Click(Hud + "skill1");
                Assert.True(Online.Until(() => Tips().Contains("你搜索到了“藏宝图”线索碎片1"), 5));
                Player.Current.SetPos(10, 10);
                Host.Run(1, 0.05f);
                Player.Current.SetPos(20, 5);
                Assert.True(Online.Until(() => At("0_0_ResId: 2_2_19/return") != null, 8));
                var rows = At("0_0_ResId: 2_2_19/center/list").transform.GetChildren().Select(r => r.Find("name").GetComponent<Text>().text + " " + r.Find("hero").GetComponent<Text>().text
                    + " " + r.Find("kill").GetComponent<Text>().text + " " + r.Find("submit").GetComponent<Text>().text);
                // Each row reads name, hero, kills, submits.
                Assert.Equal(new[] { "Tester 飞侠 2 1/1", "Rival 冰女 1 0/0" }, rows);
                Assert.Equal("120", At("0_0_ResId: 2_2_19/center/title/m").GetComponent<Text>().text);
                // Half a second more lets exceptions raised after the window opens reach the log
                // before it is read.
                Online.Until(() => false, 0.5);
                lock (Online.Log) Assert.DoesNotContain(Online.Log, l => l.StartsWith("[Exception]"));

                Click("0_0_ResId: 2_2_19/return");
                // Return asks to enter level 800, the same request the tutorial's end sends.
                Assert.Equal(Online.Body(800u), server.Sent("level_enter_req"));
                Assert.True(Online.Until(() => At("0_0_ResId: 2_2_7/Bg/Begin") != null, 10));
            }
        }

        [Fact]
        public void TheTutorialRunsFromTheLobbysHelpToItsEnd()
        {
            // the scene holds the arrow the last steps show (as the Player builds it)
            Host.BuildScene = scene => { if (scene == "80010") UnityEngine.Object.Instantiate(Resources.Load("arror")).name = "arror"; };
            using (var server = Online.Start(Online.LoginScript + "\n" + Online.Script("level.txt") + "\n" + Online.Script("fight.txt")))
            {
                const string guide = "0_0_ResId: 2_2_20/d/";
                Assert.True(Online.Until(() => At("0_0_ResId: 2_2_7/Top/help") != null));
                Click("0_0_ResId: 2_2_7/Top/help");
                Assert.True(Online.Until(() => At(guide + "UITeach/next") != null, 10));
                var manager = UnityEngine.Object.FindObjectOfType<GuideLevelManager>();
                // Next waits for both the tip id and the next button before pressing; the message
                // names the step that stalled.
                void Next(int tip) { Assert.True(Online.Until(() => manager.tipsId == tip && At(guide + "UITeach/next") != null, 10), "tip " + tip); Click(guide + "UITeach/next"); }
                // Tips 2, 5, 8 and 11 are never pressed through: the grabs, the shock, the explore
                // press and the walk onto the submit point move the guide past them.
                Next(0);
                Next(1);
                // the four pieces at the item points of 80010.itm, picked with the explore button
                foreach (var (x, y) in new[] { (-1f, 12f), (5f, 12f), (5f, 2f), (-1f, 2f) })
                {
                    Player.Current.SetPos(x, y);
                    Click(guide + "skill1");
                }
                // Every clue's inner icon shows sprite 2 once all four pieces are picked.
                Assert.Equal(new[] { "2", "2", "2", "2" }, Enumerable.Range(1, 4).Select(i => At(guide + "Left/clue" + i + "/clue" + i + "_1/clue" + i + "_1_0").GetComponent<Image>().sprite.name));
                Next(3);
                Next(4);
                // the landmine beside the other player, then the shock on it
                Assert.True(Online.Until(() => manager.character != null, 5));
                Player.Current.SetPos(3, 7);
                Click(guide + "skillMap/skill3");
                Next(6);
                Next(7);
                Click(guide + "skill1");
                Next(9);
                Next(10);
                // onto the submit point; the last Next asks for the city
                Player.Current.SetPos(7, 7);
                Next(12);
                Assert.Equal(Online.Body(800u), server.Sent("level_enter_req"));
                Assert.True(Online.Until(() => At("0_0_ResId: 2_2_7/Bg/Begin") != null, 10));
                lock (Online.Log) Assert.DoesNotContain(Online.Log, l => l.StartsWith("[Exception]"));
            }
        }
    }
}
