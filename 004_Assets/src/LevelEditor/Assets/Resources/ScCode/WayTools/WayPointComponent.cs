/*
 * Component attached to every point object that WayObjectTool creates.
 */
using UnityEngine;

public class WayPointComponent : MonoBehaviour
{

    public void OnDrawGizmos()
    {
    }
}
