/*
 * Scene component for a revive point that converts between its editor values and a
 * RevivePointData. ToData packs the position, angle, radii and shape into Geos through
 * SpawnPointController and caches the result in Data. ToView reads that cached Data back into the
 * editor values and redraws the scene.
 */
using System;
using UnityEngine;

namespace SpawnTool
{
	public class RevivePointCom: MapPointCom
	{
		RevivePointData Data = new RevivePointData();

		public override void SetData(MapObjectData data)
		{
			// If data isn't a RevivePointData, the 'as' cast leaves Data null, so callers must
			// pass that type before calling ToView.
			Data = data as RevivePointData;
		}

		public override MapObjectData ToData()
		{
			Vector2 point = SpawnPointController.GetPointPosition(new Vector3(X, Y, 0f));
			RevivePointData data = new RevivePointData()
			{
				Id = Id,
				Geos = new int[]{(int)point.x, (int)point.y, SpawnPointController.NormalizeAngle(Angle),
					SpawnPointController.GetPointRadius(RadiusX), SpawnPointController.GetPointRadius(RadiusY), (int)Shape, },
			};

			Data = data;

			return data;
		}

		public override void ToView()
		{
			var pos = SpawnPointController.GetStandPosition(new Vector2(Data.X, Data.Y));
			Id = Data.Id;
			X = pos.x;
			Y = pos.y;
			Angle = SpawnPointController.NormalizeAngle(Data.Angle);
			RadiusX = SpawnPointController.GetRadius(Data.RadiusX);
			RadiusY = SpawnPointController.GetRadius(Data.RadiusY);
			Shape = Data.Shape;
			UpdateSceneView();
		}

		public override string GetGameObjectName()
		{
			return "Revive" + Id;
		}
	}

	[Serializable]
	public class RevivePointData: MapPointData
	{}
}
