/*
 * Holds the GameObjects that make up a path and, while the path object is selected in the editor,
 * draws lines between consecutive points.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayPathComponent : MonoBehaviour
{

    public List<GameObject> points = new List<GameObject>();
    [HideInInspector]
    public List<Vector3> Positions = new List<Vector3>();

    public void ConversionGameObjectToVector3()
    {
    }

    public  void OnDrawGizmosSelected()  
    {  
        if(points == null || points.Count<=0)
        {
            return;
        }  
        // Starts at 1 so that each line runs from the previous point. The first segment is cyan,
        // the last is yellow and those between are red: four points give cyan, red, yellow, and
        // two points give one cyan segment.
        for(int i=1; i<points.Count; i++)  
        {

            if(points[i] == null)
            {
                continue;
            }
            if(i == 1)
            {
                Gizmos.color = Color.cyan;  
            }
            else if(i>1 && i<points.Count - 1)
            {
                Gizmos.color = Color.red;  
            }
            else
            {
                Gizmos.color = Color.yellow;  
            }
            Gizmos.DrawLine (points[i-1].transform.position,points[i].transform.position);
        }  
    }



    void OnDrawGizmos()  
    {  
    }  
}
