using System.IO;
using System.Linq;
using SpawnTool;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The level tools as the editor runs them (stubs/Editor/LevelEditor.cs, the Player's --scene LevelEditor): each
    // writes its file under dataPath/Resources/LevelEditor and reads it back.
    [Collection("host")]
    public class LevelToolTests
    {
        static readonly string Dir = Application.dataPath + "/Resources/LevelEditor/";

        static void Edit(int frames)
        {
            Play.Reset();
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            SceneManager.LoadScene("LevelEditor");
            new GameObject("LevelEditor").AddComponent<Editor.LevelEditor>();
            Host.Run(frames, 0.05f);
        }

        [Fact]
        public void WaysTriggersAndPointsAreSavedAndReadBackTheSame()
        {
            Edit(3);
            var way = new[] { new Vector3(1, 2, 1), new Vector3(4, 2, 1), new Vector3(4, 2, 6) };
            Assert.Equal(way, WayController.Instance.WayRoot.WayPaths.Single().PathPoints);
            Assert.Equal(way, WayController.Instance.WayRoot.WayPoints.Select(p => p.WPoint));
            Assert.Equal(way, GameObject.Find("WayRoot/WayPaths/path_1").GetComponent<WayPathComponent>().points.Select(p => p.transform.position));
            LevelDataManager.CreateInstance();
            Assert.Equal(way, LevelDataManager.Instance.GetLvDataV3Path("LevelEditor"));

            var triggers = TriggerDataController.Instance.LoadSpawnTriggerData(Dir + "TriggerData/LevelEditor_Trigger.xml").Triggers;
            Assert.Equal(new[] { (3001, 0, Vector3.zero), (3002, 2, new Vector3(18, 11, 0)) }, triggers.Select(t => (t.Id, t.SpaceId, t.Pos)));

            T Loaded<T>(string name) where T : MapPointCom { return GameObject.Find("Loaded/" + name).GetComponent<T>(); }
            Assert.Equal((3f, 4f, 400003u), (Loaded<NpcPointCom>("Npc1").X, Loaded<NpcPointCom>("Npc1").Y, Loaded<NpcPointCom>("Npc1").Units[0].Id));
            // the unit entry left at id 0 comes back empty, and the point saves again as it was
            Assert.Equal(new[] { "Id:400003;", null }, ((NpcPointData)Loaded<NpcPointCom>("Npc1").ToData()).Units);
            Assert.Equal((2f, 3f), (Loaded<EntryPointCom>("Entry4").X, Loaded<EntryPointCom>("Entry4").Y));
            Assert.Equal((5f, 6f), (Loaded<RevivePointCom>("Revive2").X, Loaded<RevivePointCom>("Revive2").Y));
            var tele = Loaded<TelePointCom>("Tele3");
            Assert.Equal((7f, 8f, 802u, 1f, 2f), (tele.X, tele.Y, tele.Tele.LevelId, tele.Tele.X, tele.Tele.Y));

            // the ground under a node and under a spawn point: the floor's top (y 2)
            Assert.Equal(new Vector3(3, 2, 21), GameObject.Find("Node").transform.position);
            Assert.Equal(2.1f, LevelTools.Instance.GetLayerPos(new Vector3(3, 100, 21), 1 << 8).y, 3);
        }

        [Fact]
        public void ScanMapOnKeySMarksTheCellsOfTwoBoxes()
        {
            Edit(2);
            Host.Key(KeyCode.S);
            Host.Run(4, 0.05f);
            var rows = Enumerable.Repeat("8888800000", 5).Concat(Enumerable.Repeat("8888809999", 5));
            Assert.Equal(rows, File.ReadAllLines(Dir + "CafeMap/LevelEditor_.txt"));
            var map = File.ReadAllBytes(Dir + "CafeMap/LevelEditor.bytes");
            // header: its size, the area's x, y, half width and height, the cells a side
            Assert.Equal(new[] { 128, 5, 5, 5, 5, 10 }, Enumerable.Range(0, 6).Select(i => System.BitConverter.ToInt32(map, i * 4)));
            Assert.Equal(128 + 100, map.Length);
        }
    }
}
