/*
 * Editor component for an entry point: a map point that also carries a Force value. ToData turns
 * the scene position, angle, radii and shape into the six-slot Geos array, adds Force, and keeps
 * the new record. ToView reads a record back into the fields and moves the scene object. It reads
 * either the record passed to SetData or the one kept by the last ToData.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace SpawnTool
{
    public class EntryPointCom : MapPointCom
    {
        [Header("阵营")] public uint Force;

        /// <summary>
        /// Separate from the base class's private record, because both fields are private; only
        /// this class's overrides read or write this one.
        /// </summary>
        private EntryPointData Data = new EntryPointData();

        public override void SetData(MapObjectData data)
        {
            // The `as` cast gives null when data is not an EntryPointData, and the next ToView
            // then throws on its first read of Data.
            this.Data = data as EntryPointData;
        }

        public override MapObjectData ToData()
        {
            Vector2 v = SpawnPointController.GetPointPosition(new Vector3(X, Y, 0));

            EntryPointData data = new EntryPointData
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
                },
                Force = Force,
            };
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
            // Force is the only value this override sets beyond what the base ToView sets.
            this.Force = Data.Force;
            UpdateSceneView();
        }

        public override string GetGameObjectName()
        {
            return "Entry" + Id;
        }
    }
}
