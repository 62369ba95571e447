/*
 * Moves way data between the scene and WayController.Instance.WayRoot. Save walks the children of
 * the WayPoints and WayPaths objects under this object and rebuilds the data lists from their
 * names and world positions. Load goes the other way and builds a WayRoot object tree through
 * WayObjectTool from that data. Paths hold plain positions rather than object references, so Load
 * relinks them by looking points up by position, and the points must exist first.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayObjectController : MonoBehaviour
{

    string rootName = "WayRoot";
    string pointsName = "WayPoints";
    string pathsName = "WayPaths";

    /// <summary>
    /// Appends each non-null object's world position to v3s. Null entries are skipped, so a saved
    /// path can be shorter than the component's list, and a null or empty objs adds nothing.
    /// </summary>
    private void ConversionGameObjectToVector3(List<GameObject> objs, List<Vector3> v3s)
    {
        if(objs != null && objs.Count > 0)
        {
            for(int i = 0;i<objs.Count;i++)
            {
                if(objs[i] != null)
                {
                    v3s.Add(objs[i].transform.position);
                }
            }
        }
        
    }

    public void Save()
    {
        Transform points = this.gameObject.transform.Find(pointsName);
        Transform paths = this.gameObject.transform.Find(pathsName);
        // Both lists are cleared even when the matching child is missing, so a missing group saves
        // as empty.
        WayController.Instance.WayRoot.WayPoints.Clear();
        if(points != null && points.childCount > 0 )
        {

            for(int i = 0;i<points.childCount;i++)
            {
                WayPoint wayPoint = new WayPoint();
                wayPoint.WayPointName = points.transform.GetChild(i).name;
                wayPoint.WPoint = points.transform.GetChild(i).transform.position;
                WayController.Instance.WayRoot.WayPoints.Add(wayPoint);
            }

        }

        WayController.Instance.WayRoot.WayPaths.Clear();
        if(paths != null && paths.childCount > 0)
        {

            for(int i = 0;i<paths.childCount;i++)
            {
                WayPath wayPath = new WayPath();
                wayPath.WayPathName = paths.transform.GetChild(i).name;
                // Each path child needs a WayPathComponent, whose point objects become positions
                // in the new WayPath's PathPoints.
                ConversionGameObjectToVector3(paths.transform.GetChild(i).GetComponent<WayPathComponent>().points, wayPath.PathPoints);
                WayController.Instance.WayRoot.WayPaths.Add(wayPath);
            }

        }
    }

    public void Load()
    {
        WayObjectTool.Instance.DeleteWayRoot();

        GameObject wayRoot = GameObject.Find(rootName);
        if (wayRoot == null)
        {
            wayRoot = new GameObject(rootName);
        }

        wayRoot.AddComponent<WayObjectController>();

        GameObject points = WayObjectTool.Instance.FindPoints();
        GameObject paths = WayObjectTool.Instance.FindPaths();
        
        for(int i = 0;i <WayController.Instance.WayRoot.WayPoints.Count;i++)
        {
            GameObject point1 = WayObjectTool.Instance.CreatePoint(points);
            point1.name = WayController.Instance.WayRoot.WayPoints[i].WayPointName;
            point1.transform.position = WayController.Instance.WayRoot.WayPoints[i].WPoint;
        }
       
       
        // Runs after every point is created, because FindPointByPos resolves each stored position
        // against those points.
        for(int i = 0;i<WayController.Instance.WayRoot.WayPaths.Count;i++)
        {
            GameObject path1 = WayObjectTool.Instance.CreatePath(paths);
            path1.name = WayController.Instance.WayRoot.WayPaths[i].WayPathName;
            WayPathComponent wpc = path1.GetComponent<WayPathComponent>();
            if(wpc != null)
            {
                for(int j= 0;j<WayController.Instance.WayRoot.WayPaths[i].PathPoints.Count;j++ )
                {
                    wpc.points.Add(WayObjectTool.Instance.FindPointByPos(WayController.Instance.WayRoot.WayPaths[i].PathPoints[j]));
                }
            }

        }


        
    }
    
}
