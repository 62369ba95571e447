/*
 * Teleport spawn points. TelePointCom holds the scene-side values. ToData converts them into a
 * TelePointData whose Tele attribute stores the target as "levelId x y". ToView reads such data
 * back into scene positions. SetData must supply a TelePointData before ToView runs; otherwise the
 * cast leaves Data null and ToView throws.
 */
using System;
using System.Xml.Serialization;
using SpawnTool;
using UnityEngine;

namespace SpawnTool
{
    /// <summary>
    /// The teleport target in scene units: a level id plus a position.
    /// </summary>
    [Serializable]
    public class TeleInfo
    {
        public uint LevelId;
        public float X;
        public float Y;
    }

    [Serializable]
    public class TelePointData : NpcPointData
    {
        /// <summary>
        /// Holds the level id, x and y in data coordinates, separated by spaces, for example "3 120
        /// -40".
        /// </summary>
        [XmlAttribute]
        public string Tele = string.Empty;

        /// <summary>
        /// 传送目标关卡的ID
        /// </summary>
        public uint GetTeleLevelId()
        {
            uint out_levelId = 0;
            // Missing or unparsable parts leave the result at 0, so for "3" the level is 3 and
            // both coordinates are 0.
            string[] arr = Tele.Split(' ');
            if(arr.Length > 0)
            {
                uint.TryParse(arr[0], out out_levelId);
            }
            return out_levelId;
        }

        /// <summary>
        /// 到达point点后，传送到x:xxx,y:xxx的位置
        /// </summary>
        public int GetTeleX()
        {
            int out_x = 0;
            string[] arr = Tele.Split(' ');
            if(arr.Length > 1)
            {
                // Coordinates are read as int, so fractional text fails TryParse and yields 0.
                int.TryParse(arr[1], out out_x);
            }
            return out_x;
        }
        public int GetTeleY()
        {
            int out_y = 0;
            string[] arr = Tele.Split(' ');
            if (arr.Length > 2)
            {
                int.TryParse(arr[2], out out_y);
            }
            return out_y;
        }
    }

    public class TelePointCom : NpcPointCom
    {
        [Header("传送点列表")]
        public TeleInfo Tele = new TeleInfo();

        private TelePointData Data = new TelePointData();

        public override void SetData(MapObjectData data)
        {
            Data = data as TelePointData;
        }

        public override MapObjectData ToData()
        {
            // The Geos layout is x, y, angle, radiusX, radiusY, shape, each stored as an int after
            // conversion to data coordinates.
            Vector2 dataPos = SpawnPointController.GetPointPosition(new Vector3(X, Y, 0));
            TelePointData data = new TelePointData
            {
                Id = Id,
                Geos = new int[]
                    {
                        (int) dataPos.x, 
                        (int) dataPos.y, 
                        SpawnPointController.NormalizeAngle(Angle), 
                        SpawnPointController.GetPointRadius(RadiusX), 
                        SpawnPointController.GetPointRadius(RadiusY),
                        (int)Shape
                    },
            };
            // Units are stored as their id strings, one per scene unit, in the same order.
            data.Units = new string[Units.Length];
            for (int i = 0; i < data.Units.Length; i++)
            {
                data.Units[i] = Units[i].Id.ToString();
            }

            Vector2 telePos = SpawnPointController.GetPointPosition(new Vector3(Tele.X, Tele.Y, 0));
            // The target position is converted like the point itself and cast to int, which
            // matches what GetTeleX and GetTeleY parse back.
            data.Tele = string.Format("{0} {1} {2}", Tele.LevelId, (int)telePos.x, (int)telePos.y);

            // The built data is also cached, so a later ToView shows what was last exported.
            this.Data = data;
            return data;
        }

        public override void ToView()
        {
            Vector3 pos = SpawnPointController.GetStandPosition(new Vector2(Data.X, Data.Y), null);

            Id = Data.Id;
            X = pos.x;
            Y = pos.y;
            Angle = SpawnPointController.NormalizeAngle(Data.Angle);
            RadiusX = SpawnPointController.GetRadius(Data.RadiusX);
            RadiusY = SpawnPointController.GetRadius(Data.RadiusY);
            Shape = Data.Shape;

            Units = new UnitInfo[Data.Units.Length];
            for (int i = 0; i < Units.Length; i++)
            {
                Units[i] = new UnitInfo {Id = Data.GetUnitId(i)};
            }
            Vector3 tele = SpawnPointController.GetStandPosition(new Vector2(Data.GetTeleX(), Data.GetTeleY()), null);
            Tele = new TeleInfo
            {
                LevelId = Data.GetTeleLevelId(),
                X = tele.x,
                Y = tele.y,
            };

            UpdateSceneView();
        }
        
        public override string GetGameObjectName()
        {
            return "Tele" + Id;
        }
    }
}
