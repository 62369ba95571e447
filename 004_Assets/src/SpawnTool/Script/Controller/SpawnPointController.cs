/*
 * Converts between stored point values, which are integers in hundredths of a world unit, and
 * scene positions, angles and radii. It also drops a point onto ground geometry with a raycast.
 */
using UnityEngine;

namespace SpawnTool
{
	public class SpawnPointController
	{
		public static Vector3 GetStandPosition(Vector2 position, Collider collider = null)
		{
			// Stored X and Y map to world x and y: (250, 400) becomes (2.5, 4, 0).
			Vector3 pos = new Vector3(position.x / 100f, position.y / 100f, 0f);
			var ray = new Ray(pos + new Vector3(0f, 0f, -100f), Vector3.forward);
			RaycastHit hit;
			// The ray starts at z = -100 and travels along +z for up to 1000 units, testing only
			// layer 8. On a miss, the unprojected position is returned.
			if(Physics.Raycast(ray, out hit, 1000f, 1 << 8))
			{
				pos = null != collider ? hit.point + Vector3.up * collider.bounds.size.y / 2f : hit.point;
			}

			return pos;
		}

		public static Vector2 GetPointPosition(Vector3 position)
		{
			return new Vector2(position.x * 100f, position.y * 100f);
		}

		public static int NormalizeAngle(int angle)
		{
			// C# % keeps the sign: 370 becomes 10, and -30 stays -30.
			return angle % 360;
		}

		public static float GetRadius(int radius)
		{
			return radius / 100f;
		}

		public static int GetPointRadius(float radius)
		{
			// The cast truncates, so 2.567 becomes 256.
			return (int)(radius * 100f);
		}
	}
}
