/*
 * Editor component for one map area with a position, angle, X and Y radii and a shape. ToData
 * converts the fields through SpawnPointController into the integer Geos record, and ToView
 * converts a record back and calls UpdateSceneView to push X, Y and Angle onto the transform.
 * UpdateInspectorView copies them back from the transform after the object is moved. OnDrawGizmos
 * draws the area.
 */
using System;
using Cafe;
using Cafe.Model;
using UnityEngine;

namespace SpawnTool
{
    public class MapPointCom : MapObjectCom
    {
        public float X;
        public float Y;

        [Header("半径X（米）")]
        public float RadiusX = 0.5f;

        [Header("半径Y（米）")]
        public float RadiusY = 0.5f;

        /// <summary>
        /// Kept as whole degrees: UpdateInspectorView truncates the transform's z rotation to an
        /// int, so 45.9 becomes 45.
        /// </summary>
        [Header("角度")]
        [Range(0, 360)]
        public int Angle;

        [Header("区域形状")]
        public AreaShape Shape = AreaShape.Circle;

        private MapPointData Data = new MapPointData();

        public override void SetData(MapObjectData data)
        {
            this.Data = data as MapPointData;
        }

        public override MapObjectData ToData()
        {
            // The int casts truncate toward zero, so a converted x of 12.7 is stored as 12 and
            // -3.4 as -3.
            Vector2 v = SpawnPointController.GetPointPosition(new Vector3(X, Y, 0));

            // Slot order must match the getters in MapPointData, which read x, y, angle, radius X,
            // radius Y and shape from indexes 0 to 5.
            MapPointData data = new MapPointData
            {
                Id = Id,
                Geos = new int[]
                {
                    (int)v.x,                   // 0
                    (int)v.y,                   // 1
                    SpawnPointController.NormalizeAngle(Angle),       // 2
                    SpawnPointController.GetPointRadius(RadiusX),     // 3
                    SpawnPointController.GetPointRadius(RadiusY),     // 4
                    (int)Shape                    // 5
                }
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
            UpdateSceneView();
        }

        /// <summary>
        /// Static, so all points share one mesh per kind. Each mesh is taken from a temporary
        /// primitive that is destroyed at once, and is rebuilt whenever the field becomes null.
        /// </summary>
        private static Mesh _cubeMesh;
        private static Mesh _sphereMesh;

        void OnDrawGizmos()
        {
            if (_cubeMesh == null)
            {
                var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                _cubeMesh = cube.GetComponent<MeshFilter>().sharedMesh;
                DestroyImmediate(cube);
            }
            if (_sphereMesh == null)
            {
                var sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                _sphereMesh = sphere.GetComponent<MeshFilter>().sharedMesh;
                DestroyImmediate(sphere);
            }

            // The fields are radii and the unit primitives are one unit across, so the scale uses
            // diameters. For example, RadiusX 0.5 and RadiusY 1.5 give a 1 by 3 shape with a fixed
            // 0.5 depth.
            float diameterX = RadiusX * 2;
            float diameterY = RadiusY * 2;
            Mesh mesh = Shape == AreaShape.Circle ? _sphereMesh : _cubeMesh;
            Gizmos.DrawMesh(mesh, transform.position, transform.rotation, new Vector3(diameterX, diameterY, 0.5f));

            // Restores the previous gizmo color so later gizmo drawing is not tinted yellow.
            Color c = Gizmos.color;
            Gizmos.color = Color.yellow;
            Gizmos.DrawRay(transform.position, transform.forward * (diameterX + diameterY));
            Gizmos.color = c;
        }

        public override void UpdateSceneView()
        {
            this.name = GetGameObjectName();

            // Keeps the current z position and the x and y rotation; only the plane position and
            // the z angle come from the fields.
            this.transform.position = new Vector3(X, Y, this.transform.position.z);
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y,
                Angle);
        }

        public override void UpdateInspectorView()
        {
            this.X = this.transform.position.x;
            this.Y = this.transform.position.y;
            this.Angle = (int)this.transform.eulerAngles.z;
        }

        public override string GetGameObjectName()
        {
            return "MapPt" + Id;
        }
    }
}
