/*
 * Builds and queries the scene hierarchy used for way editing: a WayRoot object with WayPoints and
 * WayPaths children, found by path through GameObject.Find. FindPoints and FindPaths build that
 * hierarchy on demand. CreateWayPoint and CreateWayPath add a numbered child under the right
 * parent. The singleton holds no state beyond the three names.
 */
using UnityEngine;

public class WayObjectTool
{
    private static WayObjectTool _instance;

    private WayObjectTool()
    {

    }

    public static WayObjectTool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WayObjectTool();
            }

            return _instance;
        }
    }

    string rootName = "WayRoot";
    string pointsName = "WayPoints";
    string pathsName = "WayPaths";

    /// <summary>
    /// Can be called repeatedly, because each part is created only when Find does not return it.
    /// GameObject.Find skips inactive objects, so an inactive WayRoot is not seen and another one
    /// is created.
    /// </summary>
    public void CreateWayRoot()
    {
        
        GameObject wayRoot = GameObject.Find(rootName);
        if(wayRoot == null)
        {
            wayRoot = new GameObject(rootName);
        }

        if(wayRoot.GetComponent<WayObjectController>() == null)
        {
            wayRoot.AddComponent<WayObjectController>();
        }

        GameObject points = GameObject.Find(rootName + "/" + pointsName);

        if(points == null)
        {
            points = new GameObject(pointsName);
            points.transform.SetParent(wayRoot.transform);
        }

        GameObject paths = GameObject.Find(rootName + "/" + pathsName);

        if(paths == null)
        {
            paths = new GameObject(pathsName);
            paths.transform.SetParent(wayRoot.transform);
        }
        if (wayRoot.GetComponent<WayObjectController>() == null)
        {
            wayRoot.AddComponent<WayObjectController>();
        }
       
    }

    public void DeleteWayRoot()
    {
        GameObject wayRoot = GameObject.Find(rootName);
        if (wayRoot != null)
        {
            // DestroyImmediate removes the root and its children at once rather than at frame end,
            // so a following CreateWayRoot builds a fresh hierarchy.
            GameObject.DestroyImmediate(wayRoot);
        }
    }

    public void CreateWayPoint()
    {
        GameObject wayPoints = FindPoints();
        CreatePoint(wayPoints);
    }

    public void CreateWayPath()
    {
        GameObject wayPaths = FindPaths();
        CreatePath(wayPaths);
    }

    public GameObject  CreatePoint(GameObject parent)
    {
        // Numbering follows the child count: with three points present, the new one is point_4.
        // After a deletion, a number can repeat.
        int ChildCount = parent.transform.childCount;

        GameObject wayPoint = GameObject.CreatePrimitive(PrimitiveType.Capsule);
        // Scaled to a fifth of the primitive's default size.
        wayPoint.transform.localScale = Vector3.one * 0.2f;
        wayPoint.name = "point_" + (ChildCount + 1).ToString();
        wayPoint.AddComponent<WayPointComponent>();

        wayPoint.transform.SetParent(parent.transform);
        return wayPoint;
    }

    public GameObject CreatePath(GameObject parent)
    {
        int ChildCount = parent.transform.childCount;

        GameObject wayPath = new GameObject();
        wayPath.name = "path_" + (ChildCount + 1).ToString();
        wayPath.transform.SetParent(parent.transform);
        wayPath.AddComponent<WayPathComponent>();

        return wayPath;
    }
    
    public GameObject FindPoints()
    {
        GameObject wayPoints = GameObject.Find(rootName + "/" + pointsName);
        if (wayPoints == null)
        {
            // Builds the hierarchy, then searches again for the newly created child.
            CreateWayRoot();
            wayPoints = GameObject.Find(rootName + "/" + pointsName);
        }
        return wayPoints;
    }

    public GameObject FindPaths()
    {
        GameObject wayPaths= GameObject.Find(rootName + "/" + pathsName);
        if (wayPaths == null)
        {
            CreateWayRoot();
            wayPaths = GameObject.Find(rootName + "/" + pathsName);
        }
        return wayPaths;
    }

    /// <summary>
    /// Returns a child within 0.05 units of pos, or null if there is none. The loop does not stop
    /// at a match, so when several points are that close, the last one wins.
    /// </summary>
    public GameObject FindPointByPos(Vector3 pos)
    {
        GameObject wayPoints = FindPoints();
        GameObject res = null;
        if(wayPoints != null && wayPoints.transform.childCount > 0)
        {
            for(int i = 0;i<wayPoints.transform.childCount;i++)
            {
                if(Vector3.Distance(pos,wayPoints.transform.GetChild(i).position) <= 0.05f)
                {
                    res = wayPoints.transform.GetChild(i).gameObject;
                }
            }
        }

        return res;
    }
}
