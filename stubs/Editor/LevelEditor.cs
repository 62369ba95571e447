// The Unity editor's part for the level tools (their editor windows are not in the code; the editor is their host):
// a scene with what a level designer places (boxes of the 2D map under the ScanMap area, a floor with a PointNodeTool
// node, way points and a path, map points), then the tools' saves and loads as their windows would call them, each
// read back and logged. The Player plays it (--scene LevelEditor); ScanMap answers key S.
using System.Linq;
using SpawnTool;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Editor
{
    public class LevelEditor : MonoBehaviour
    {
        void Start()
        {
            Box("Ground", new Vector3(2f, 5f), new Vector3(5f, 11f), 8).AddComponent<BoxCollider2D>();
            Box("Rock", new Vector3(7.5f, 3f), new Vector3(4f, 5f), 9).AddComponent<BoxCollider2D>();
            var area = Box("ScanMap", new Vector3(5f, 5f), new Vector3(10f, 10f, 1f), 0);
            area.AddComponent<BoxCollider>();
            area.AddComponent<ScanMap>().Dpi = 10;
            Box("Floor", new Vector3(5f, 1.5f, 20f), new Vector3(10f, 1f, 10f), 8).AddComponent<BoxCollider>();
            new GameObject("Node").AddComponent<PointNodeTool>().transform.position = new Vector3(3f, 9f, 21f);

            string scene = SceneManager.GetActiveScene().name, resources = Application.dataPath + "/Resources/LevelEditor/";
            var ways = WayObjectTool.Instance;
            foreach (var p in new[] { new Vector3(1f, 2f, 1f), new Vector3(4f, 2f, 1f), new Vector3(4f, 2f, 6f) })
                ways.CreatePoint(ways.FindPoints()).transform.position = p;
            ways.CreatePath(ways.FindPaths()).GetComponent<WayPathComponent>().points.AddRange(ways.FindPoints().transform.Cast<Transform>().Select(t => t.gameObject));
            GameObject.Find("WayRoot").GetComponent<WayObjectController>().Save();
            WayController.Instance.SaveWay(scene + "_Way");
            WayController.Instance.SetWayRootNull();
            WayController.Instance.LoadWay(scene + "_Way");
            GameObject.Find("WayRoot").GetComponent<WayObjectController>().Load();
            foreach (var path in WayController.Instance.WayRoot.WayPaths)
                Debug.Log("way " + path.WayPathName + ": " + string.Join(" ", path.PathPoints));

            var triggers = TriggerDataController.Instance;
            triggers.SpTriData = new SpawnTriggerData();
            triggers.AddSpawnTriggerData();
            triggers.AddSpawnTriggerData();
            triggers.SpTriData.Triggers[1].Pos = new Vector3(18f, 11f, 0f);
            triggers.SpTriData.Triggers[1].SpaceId = 2;
            triggers.SaveSpawnTriggerData(scene, triggers.SpTriData);
            foreach (var t in triggers.LoadSpawnTriggerData(resources + "TriggerData/" + scene + "_Trigger.xml").Triggers)
                Debug.Log("trigger " + t.Id + ": space " + t.SpaceId + " at " + t.Pos);

            var npc = Point<NpcPointCom>(1, 3f, 4f);
            npc.Units = new[] { new SpawnTool.UnitInfo { Id = 400003 }, new SpawnTool.UnitInfo() };
            var tele = Point<TelePointCom>(3, 7f, 8f);
            tele.Tele = new TeleInfo { LevelId = 802, X = 1f, Y = 2f };
            var points = new SpawnToolData
            {
                NpcPointDatas = new[] { (NpcPointData)npc.ToData() },
                EntryPointDatas = new[] { (EntryPointData)Point<EntryPointCom>(4, 2f, 3f).ToData() },
                RevivePointDatas = new[] { (RevivePointData)Point<RevivePointCom>(2, 5f, 6f).ToData() },
                TelePointDatas = new[] { (TelePointData)tele.ToData() },
            };
            WelvaBex.Utility.SaveXml(resources + "SpawnTool/" + scene + ".xml", points);
            points = WelvaBex.Utility.LoadXml<SpawnToolData>(resources + "SpawnTool/" + scene + ".xml");
            var loaded = new GameObject("Loaded").transform;
            View<NpcPointCom>(points.NpcPointDatas[0], loaded);
            View<EntryPointCom>(points.EntryPointDatas[0], loaded);
            View<RevivePointCom>(points.RevivePointDatas[0], loaded);
            Debug.Log("tele to " + View<TelePointCom>(points.TelePointDatas[0], loaded).Tele.Y);
        }

        static GameObject Box(string name, Vector3 position, Vector3 scale, int layer)
        {
            var box = new GameObject(name) { layer = layer };
            box.transform.position = position;
            box.transform.localScale = scale;
            return box;
        }

        static T Point<T>(uint id, float x, float y) where T : MapPointCom
        {
            var point = new GameObject().AddComponent<T>();
            point.Id = id;
            point.X = x;
            point.Y = y;
            point.UpdateSceneView();
            return point;
        }

        static T View<T>(MapObjectData data, Transform parent) where T : MapPointCom
        {
            var point = new GameObject().AddComponent<T>();
            point.SetData(data);
            point.ToView();
            point.transform.SetParent(parent);
            Debug.Log("point " + point.name + ": " + point.X + ", " + point.Y);
            return point;
        }
    }
}
