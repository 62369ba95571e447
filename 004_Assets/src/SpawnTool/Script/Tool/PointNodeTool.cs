/*
 * Snaps this node to the ground, in edit mode as well as play mode: when its x/z position changes,
 * a downward raycast sets its height to the surface below.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class PointNodeTool : MonoBehaviour
{
	public int Id;
	public int showCount;
	/// <summary>
	/// Starting at float.MaxValue makes the first Update snap.
	/// </summary>
	Vector2 savePos = new Vector2(float.MaxValue, float.MaxValue);

	public PointNodeTool(int id)
	{
		Id = id;
	}

	public void Start()
	{
	}

	void OnGUI()
	{
	}

	void Update()
	{
		checkPos();
	}

	/// <summary>
	/// 如果节点有移动修改
	/// </summary>
	public void checkPos()
	{
		var pos = transform.position;
		if(new Vector2(pos.x,pos.z) != savePos)
		{
			RaycastHit hit;
			// The ray covers y 1000 down to -1000; on a miss, height stays unchanged.
			if (Physics.Raycast(new Vector3(pos.x,1000f,pos.z), Vector3.down, out hit, 2000f))
			{
				transform.position = new Vector3(pos.x,hit.point.y,pos.z);
			}
			savePos = new Vector2(pos.x,pos.z);
		}
	}
}
