/*
 * Places preview copies of the units listed in one spawn-point record into the scene. Spawn
 * converts the point's stored coordinates, angle and radius through SpawnPointController, picks
 * one random offset inside the point's area, then creates an object for each unit id. LoadFile
 * replaces the tool data from an XML file in StreamingAssets, appending ".xml" to the name it is
 * given.
 */
using UnityEngine;
using Cafe.Model;
using WelvaBex;
using WelvaBex.Managers.Res;

namespace SpawnTool
{
	public class SpawnController
	{
		private SpawnToolData _toolData = new SpawnToolData();

		public void LoadFile(string fileName)
		{
			string fullPath = Utility.GetPathInStreamingAssets(fileName);
			_toolData = Utility.LoadXml<SpawnToolData>(fullPath + ".xml");
		}

		public void Spawn(NpcPointData data)
		{
			var pos = SpawnPointController.GetStandPosition(new Vector2(data.X, data.Y));
			int behAngle = SpawnPointController.NormalizeAngle(data.Angle);
			float radius = SpawnPointController.GetRadius(data.RadiusX);
			// x is uniform in [0, radius]; for a circle z is capped by sqrt(r² - x²), so the point
			// stays inside the circle. For example, RadiusX 250 gives radius 2.5, and x = 1.5
			// limits z to 2.0. Other shapes use a square.
			float x = Random.Range(0f, radius);
			float z = data.Shape == AreaShape.Circle ? 
				Random.Range(0f, Mathf.Sqrt(radius * radius - x * x)) : Random.Range(0f, radius);
			// Each axis gets its own random sign so the offset can fall in any quadrant before it
			// is rotated by the point's angle.
			int i1 = Random.Range(0, 2);
			int i2 = Random.Range(0, 2);
			x = i1 == 0 ? -x : x;
			z = i2 == 0 ? -z : z;
			Vector3 offset = new Vector3(x, 0f, z);
			offset = Quaternion.AngleAxis(behAngle, Vector3.up) * offset;

			// The offset is drawn once per call, so every unit of this point lands on the same
			// spot.
			for (int i = 0; i < data.GetUnitNum(); i++)
			{
				uint id = data.GetUnitId(i);
				if(id > 0)
				{
					GameObject npc = null;
					if(Cafe.GameSystem.Singleton<Cafe.NpcSystem>.Current != null)
					{
						NpcPrototype proto = Cafe.GameSystem.Singleton<Cafe.NpcSystem>.Current.GetNpcProto((NpcPrototype.ID)id);
						if(proto != null)
						{
							// Prefabs are looked up by id / 100 (id 12345 gives 123). The second
							// asset group is tried only when the first yields no prefab.
							GameObject go = SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(1, 2001, (int)id / 100)).LoadPrefab();
							if(go == null)
							{
								go = SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(1, 3001, (int)id / 100)).LoadPrefab();
							}
							if(go != null)
							{
								npc = MonoBehaviour.Instantiate(go);
							}
						}
					}
					// Without an NPC prefab a capsule primitive is created. Only the capsule's
					// collider is passed on, which lifts it by half its height onto the ground.
					var t = null != npc ? npc.transform : GameObject.CreatePrimitive(PrimitiveType.Capsule).transform;
					Collider col = null != npc ? null : t.GetComponent<Collider>();
					pos = SpawnPointController.GetStandPosition(new Vector2(data.X, data.Y), col);
					t.position = pos + offset;
					t.eulerAngles = new Vector3(0f, behAngle, 0f);
					// The "Preview" object is found by name or created, and it collects all
					// spawned objects under one parent.
					GameObject obj = GameObject.Find("Preview") ?? new GameObject("Preview");
					if(null != t)
					{
						t.SetParent(obj.transform);
					}
				}
			}
		}
	}
}
