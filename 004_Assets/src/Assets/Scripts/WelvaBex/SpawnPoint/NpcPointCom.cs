/*
 * Converts an editor NPC spawn point between its scene fields and an NpcPointData record. ToData
 * packs position, angle, radii and shape into the Geos array and writes each unit as a string of
 * "Name:Value;" pairs, with Id first. ToView reads the record back, rebuilds the Units array and
 * then refreshes the scene view. Both directions pass angles through
 * SpawnPointController.NormalizeAngle, and ToView depends on the Id-first order that ToData
 * writes.
 */
using System;
using System.Text;
using UnityEngine;

namespace SpawnTool
{
    [Serializable]
    public class Attr
    {
        [Tooltip("Angle=角度（0~360）\nHpPercent=hp百分比（100=1%）\nHpMod=hp修正值")]
        public AttrName Name;
        public string Value;

        public enum AttrName
        {
            /// <summary>
            /// None is the zero value, so ToData's test of Name &gt; 0 skips any attribute still
            /// set to it.
            /// </summary>
            None,
            Angle,
            HpPercent,
            HpMod,
        }
    }

    [Serializable]
    public class UnitInfo
    {
        public uint Id;
        public Attr[] Attrs;
    }

    public class NpcPointCom : MapPointCom
    {
        [Header("布怪点列表")] public UnitInfo[] Units = new UnitInfo[0];

        /// <summary>
        /// SetData and every ToData call replace this record, and ToView reads from it.
        /// </summary>
        private NpcPointData Data = new NpcPointData();

        public override void SetData(MapObjectData data)
        {
            // The as-cast yields null when data is some other MapObjectData type.
            this.Data = data as NpcPointData;
        }

        public override MapObjectData ToData()
        {
            Vector2 v = SpawnPointController.GetPointPosition(new Vector3(X, Y, 0));

            // The Geos slots follow the index comments: position x and y, angle, the two radii,
            // then shape as an int.
            NpcPointData data = new NpcPointData
            {
                Id = Id,
                Geos = new int[]
                {
                    (int)v.x, // 0
                    (int)v.y, // 1
                    SpawnPointController.NormalizeAngle(Angle), // 2
                    SpawnPointController.GetPointRadius(RadiusX), // 3
                    SpawnPointController.GetPointRadius(RadiusY), // 4
                    (int)Shape // 5
                }
            };

            // A unit with Id 0 leaves its slot null, so this array keeps the same length and
            // indices as Units.
            data.Units = new string[Units.Length];
            for (int i = 0; i < Units.Length; ++i)
            {
                UnitInfo unit = Units[i];
                if (unit.Id > 0)
                {
                    // For example, Id 7 with Angle 90 and HpMod 5 becomes
                    // "Id:7;Angle:90;HpMod:5;", if NormalizeAngle returns 90 unchanged.
                    StringBuilder sb = new StringBuilder().AppendFormat("Id:{0};", unit.Id);
                    if (unit.Attrs != null)
                    {
                        for (int j = 0; j < unit.Attrs.Length; ++j)
                        {
                            Attr attr = unit.Attrs[j];
                            if (attr != null && attr.Name > 0)
                            {
                                if (attr.Name == Attr.AttrName.Angle)
                                {
                                    // The normalized angle is also written back into the
                                    // component's own Attr, and a Value that is not an integer
                                    // makes int.Parse throw.
                                    attr.Value = SpawnPointController.NormalizeAngle(int.Parse(attr.Value)).ToString();
                                }

                                sb.AppendFormat("{0}:{1};", attr.Name, attr.Value);
                            }
                        }
                    }

                    data.Units[i] = sb.ToString();
                }
            }

            this.Data = data;
            return data;
        }

        public override void ToView()
        {
            Vector3 p = SpawnPointController.GetStandPosition(new Vector2(Data.X, Data.Y), null);
            this.Id = Data.Id;
            this.X = p.x;
            this.Y = p.y;
            this.Angle = SpawnPointController.NormalizeAngle(Data.Angle);
            this.RadiusX = SpawnPointController.GetRadius(Data.RadiusX);
            this.RadiusY = SpawnPointController.GetRadius(Data.RadiusY);
            this.Shape = Data.Shape;

            this.Units = new UnitInfo[Data.Units.Length];
            for (int i = 0; i < Units.Length; ++i)
            {
                Units[i] = new UnitInfo();
                // A null string entry, as ToData writes for a unit with Id 0, leaves this slot as
                // an empty UnitInfo.
                int attrCount = Data.Units[i] != null ? Data.GetUnitAttrCount(i) : 0;
                if (attrCount > 0)
                {
                    UnitInfo unit = new UnitInfo();
                    // Id is looked up by name, while the loop below starts at index 1 because
                    // ToData always writes Id as the first pair.
                    unit.Id = uint.Parse(Data.GetUnitAttrValue(i, "Id"));
                    if (attrCount > 1)
                    {
                        unit.Attrs = new Attr[attrCount - 1];
                        for (int j = 1; j < attrCount; ++j)
                        {
                            Attr attr = new Attr();
                            string attrName = Data.GetUnitAttrName(i, j);
                            if (String.Equals(attrName, Attr.AttrName.Angle.ToString(),
                                StringComparison.OrdinalIgnoreCase))
                            {
                                attr.Value = SpawnPointController.NormalizeAngle(int.Parse(Data.GetUnitAttrValue(i, j)))
                                    .ToString();
                            }
                            else
                            {
                                attr.Value = Data.GetUnitAttrValue(i, j);
                            }

                            Attr.AttrName parsedName;
                            // Name matching ignores case, and an unrecognized name becomes None
                            // while its value is still kept.
                            attr.Name = Enum.TryParse(attrName, true, out parsedName) ? parsedName : Attr.AttrName.None;
                            unit.Attrs[j - 1] = attr;
                        }
                    }

                    Units[i] = unit;
                }
            }

            // The scene is refreshed only after every field and unit has been rebuilt from Data.
            UpdateSceneView();
        }

        public override string GetGameObjectName()
        {
            return "Npc" + Id;
        }
    }
}
