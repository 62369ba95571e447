/*
 * Editor component grouping map points under one object, with a previous group Id and one trigger
 * made of a type and comma-separated parameters. ToData joins the trigger into one string and
 * collects each listed point's own record. ToView splits the trigger back out, relinks points by
 * Id among all MapPointCom objects in the scene, and reparents them here. UpdateInspectorView
 * instead rebuilds the list from the current children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

namespace SpawnTool
{
    [Serializable]
    public class TriggerAttr
    {
        [Tooltip("KillAll=上波杀光单位\nStartDelay=上波开始后延迟[时间（秒）]\nEndDelay=上波结束后延迟[时间（秒）]")]
        public TriggerTypeID Id;
        public string Param;
    }

    public class MapPointGroupCom : MapObjectCom
    {
        [Header("前置组")]
        public uint PrevId;

        [Header("触发")]
        public TriggerAttr Trigger;
        public List<MapPointCom> MapPointComs = new List<MapPointCom>();

        private MapPointGroupData Data = new MapPointGroupData();

        /// <summary>
        /// Trigger starts non-null so ToData and ToView can write and read its members directly.
        /// </summary>
        public MapPointGroupCom()
            : base()
        {
            this.Trigger = new TriggerAttr();
        }

        public override void SetData(MapObjectData data)
        {
            this.Data = data as MapPointGroupData;
        }

        public override MapObjectData ToData()
        {
            MapPointGroupData data = new MapPointGroupData
            {
                Id = Id,
                PrevId = PrevId,
            };
            // The trigger string is the type number followed by each non-empty parameter. For
            // example, type 2 with Param "5,,3" gives "2,5,3".
            StringBuilder sbTrigger = new StringBuilder();
            sbTrigger.AppendFormat("{0}", (int)Trigger.Id);
            string[] propArr = Trigger.Param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string prop in propArr)
            {
                sbTrigger.AppendFormat(",{0}", prop);
            }
            // Only one trigger entry is written, and ToView reads back index 0 only.
            data.Triggers = new string[] { sbTrigger.ToString() };
            MapPointCom[] mapPointComs = this.MapPointComs.ToArray();
            data.AllPointDatas = new MapPointData[mapPointComs.Length];
            for (int i = 0; i < mapPointComs.Length; i++)
            {
                // Calling each point's ToData also replaces the record that point keeps.
                data.AllPointDatas[i] = mapPointComs[i].ToData() as MapPointData;
            }

            this.Data = data;
            return data;
        }

        public override void ToView()
        {
            this.Id = Data.Id;
            this.PrevId = Data.PrevId;
            this.Trigger.Id = Data.GetTriggerTypeId(0);
            this.Trigger.Param = string.Join(",", Data.GetTriggerParams(0));

            // Each stored record takes the first scene object with the same Id. Records with no
            // matching object are dropped from the list.
            List<MapPointCom> allMapPointComs = UnityEngine.Object.FindObjectsOfType<MapPointCom>().ToList();
            this.MapPointComs.Clear();
            if (Data.AllPointDatas != null)
            {
                foreach (MapPointData mapPointData in Data.AllPointDatas)
                {
                    MapPointCom mapPointCom = allMapPointComs.Find(x => x.Id == mapPointData.Id);
                    if (mapPointCom != null)
                    {
                        this.MapPointComs.Add(mapPointCom);
                    }
                }
            }

            // Reparents the matched points under this group's transform.
            UpdateSceneView();
        }

        public override void UpdateSceneView()
        {
            this.name = GetGameObjectName();
            foreach (MapPointCom mapPointCom in MapPointComs)
            {
                mapPointCom.transform.SetParent(this.transform);
            }
        }

        public override void UpdateInspectorView()
        {
            // The children's order becomes the list order, and so the order of AllPointDatas in
            // the next ToData.
            this.MapPointComs.Clear();
            this.MapPointComs.AddRange(this.transform.GetComponentsInChildren<MapPointCom>());
        }

        public override string GetGameObjectName()
        {
            return "MpPtGp" + Id;
        }
    }
}
