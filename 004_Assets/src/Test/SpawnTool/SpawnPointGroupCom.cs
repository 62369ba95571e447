/*
 * A map-editor component that groups spawn points into one XML-serializable record. ToData sorts
 * the members of MapObjectComs by exact runtime type into the five point arrays of a
 * SpawnPointGroupData, and keeps that record as Data. SetData followed by ToView goes the other
 * way: it relinks members by matching each saved Id against the MapObjectComs loaded in the scene.
 * UpdateSceneView then renames the object and moves the members under it. UpdateInspectorView
 * instead rebuilds the member list from the object's direct children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using Object = UnityEngine.Object;

namespace SpawnTool
{
    public class SpawnPointGroupCom : MapObjectCom
    {
        /// <summary>
        /// The group's membership. ToData reads it; ToView and UpdateInspectorView clear it and
        /// fill it again.
        /// </summary>
        public List<MapObjectCom> MapObjectComs = new List<MapObjectCom>();
        public uint PrevId;

        /// <summary>
        /// Starts as an empty record, so calling ToView before SetData gives Id 0 and an empty
        /// member list.
        /// </summary>
        private SpawnPointGroupData Data = new SpawnPointGroupData();

        public override void SetData(MapObjectData data)
        {
            // `as` yields null for any other data type, and a later ToView would then throw when
            // it reads Data.Id.
            Data = data as SpawnPointGroupData;
        }

        public override MapObjectData ToData()
        {
            var data = new SpawnPointGroupData();
            data.Id = Id;
            data.PrevId = PrevId;

            MapObjectCom[] coms;

            // The exact type match leaves out subclasses. A member whose runtime type is none of
            // the five kinds is not written at all.
            coms = MapObjectComs.Where(x => x.GetType() == typeof(NpcPointCom)).ToArray();
            data.NpcPointDatas = new NpcPointData[coms.Length];
            for (int i = 0; i < coms.Length; i++)
            {
                // If ToData returns some other data type, `as` stores a null element here.
                data.NpcPointDatas[i] = coms[i].ToData() as NpcPointData;
            }

            coms = MapObjectComs.Where(x => x.GetType() == typeof(EntryPointCom)).ToArray();
            data.EntryPointDatas = new EntryPointData[coms.Length];
            for (int i = 0; i < coms.Length; i++)
            {
                data.EntryPointDatas[i] = coms[i].ToData() as EntryPointData;
            }

            coms = MapObjectComs.Where(x => x.GetType() == typeof(RevivePointCom)).ToArray();
            data.RevivePointDatas = new RevivePointData[coms.Length];
            for (int i = 0; i < coms.Length; i++)
            {
                data.RevivePointDatas[i] = coms[i].ToData() as RevivePointData;
            }

            coms = MapObjectComs.Where(x => x.GetType() == typeof(TelePointCom)).ToArray();
            data.TelePointDatas = new TelePointData[coms.Length];
            for (int i = 0; i < coms.Length; i++)
            {
                data.TelePointDatas[i] = coms[i].ToData() as TelePointData;
            }

            coms = MapObjectComs.Where(x => x.GetType() == typeof(PlotPointCom)).ToArray();
            data.PlotPointDatas = new PlotPointData[coms.Length];
            for (int i = 0; i < coms.Length; i++)
            {
                data.PlotPointDatas[i] = coms[i].ToData() as PlotPointData;
            }

            // Caching the result means a later ToView rebuilds from what was just saved.
            Data = data;
            return data;
        }

        public override void ToView()
        {
            Id = Data.Id;
            PrevId = Data.PrevId;

            // Unity's FindObjectsOfType returns only active objects, so a point on an inactive
            // GameObject cannot be relinked.
            var list = FindObjectsOfType<MapObjectCom>().ToList();

            // Members are re-added grouped by kind (npc, entry, revive, tele, plot), each kind in
            // saved order.
            MapObjectComs.Clear();

            // A null array is skipped as if it were empty.
            if (Data.NpcPointDatas != null)
            {
                foreach (var data in Data.NpcPointDatas)
                {
                    // Find takes the first match only. A saved Id with no scene object is dropped:
                    // saved Npc ids 1 and 2 with only Npc 1 in the scene leave one member.
                    var com = list.Find(x => x.Id == data.Id && x.GetType() == typeof(NpcPointCom));
                    if (com != null)
                        MapObjectComs.Add(com);
                }
            }

            if (Data.EntryPointDatas != null)
            {
                foreach (var data in Data.EntryPointDatas)
                {
                    var com = list.Find(x => x.Id == data.Id && x.GetType() == typeof(EntryPointCom));
                    if (com != null)
                        MapObjectComs.Add(com);
                }
            }

            if (Data.RevivePointDatas != null)
            {
                foreach (var data in Data.RevivePointDatas)
                {
                    var com = list.Find(x => x.Id == data.Id && x.GetType() == typeof(RevivePointCom));
                    if (com != null)
                        MapObjectComs.Add(com);
                }
            }

            if (Data.TelePointDatas != null)
            {
                foreach (var data in Data.TelePointDatas)
                {
                    var com = list.Find(x => x.Id == data.Id && x.GetType() == typeof(TelePointCom));
                    if (com != null)
                        MapObjectComs.Add(com);
                }
            }

            if (Data.PlotPointDatas != null)
            {
                foreach (var data in Data.PlotPointDatas)
                {
                    var com = list.Find(x => x.Id == data.Id && x.GetType() == typeof(PlotPointCom));
                    if (com != null)
                        MapObjectComs.Add(com);
                }
            }

            UpdateSceneView();
        }

        public override void UpdateSceneView()
        {
            name = GetGameObjectName();
            foreach (var mapObjectCom in MapObjectComs)
            {
                // SetParent keeps world positions by default, so members do not move on screen.
                mapObjectCom.transform.SetParent(transform);
            }
        }

        public override void UpdateInspectorView()
        {
            // Only direct children count. GetComponent takes the first MapObjectCom on each child,
            // and children without one are skipped.
            MapObjectComs.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                var com = transform.GetChild(i).GetComponent<MapObjectCom>();
                if (com != null)
                    MapObjectComs.Add(com);
            }
        }

        public override string GetGameObjectName()
        {
            // For example, Id 5 gives "PtGp5".
            return "PtGp" + Id;
        }
    }

    /// <summary>
    /// XmlSerializer writes Id and PrevId as attributes. Each array item becomes a repeated element
    /// with its given name directly under the group, with no wrapping element, so a new record
    /// writes no point elements.
    /// </summary>
    public class SpawnPointGroupData : MapObjectData
    {
        [XmlAttribute]
        public uint Id;

        [XmlAttribute]
        public uint PrevId;

        [XmlElement("NpcPts")]
        public NpcPointData[] NpcPointDatas = new NpcPointData[0];

        [XmlElement("EntryPts")]
        public EntryPointData[] EntryPointDatas = new EntryPointData[0];

        [XmlElement("RevivePts")]
        public RevivePointData[] RevivePointDatas = new RevivePointData[0];

        [XmlElement("TelePts")]
        public TelePointData[] TelePointDatas = new TelePointData[0];

        [XmlElement("PlotPts")]
        public PlotPointData[] PlotPointDatas = new PlotPointData[0];
    }
}
