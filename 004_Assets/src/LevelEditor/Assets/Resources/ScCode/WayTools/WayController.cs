/*
 * Lazily created singleton that keeps the editor's waypoint and path data in WayRoot and edits it
 * by name. Points and paths are added, removed or changed in place. The whole WayData is written
 * to, or replaced from, an XML file under Resources/LevelEditor/WayPath through Utility.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using WelvaBex;

public class WayController
{
    private static WayController _instance;
    public WayData WayRoot;

    private WayController()
    {
        WayRoot = new WayData();
    }

    public static WayController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WayController();
            }

            return _instance;
        }
    }
    /// <summary>
    /// 保存寻路路径
    /// </summary>
    /// <param name="xmlName"></param>
    public void SaveWay(string xmlName)
    {
        string path = Application.dataPath + "/Resources/LevelEditor/WayPath/";
        Utility.SaveXml<WayData>(Path.Combine(path, xmlName+".xml"), WayRoot);
    }

    /// <summary>
    /// 读取寻路路径
    /// </summary>
    /// <param name="xmlName"></param>
    public void LoadWay(string xmlName)
    {
        // Uses the same folder and .xml suffix as SaveWay, so a name saved there loads back here.
        // WayRoot is replaced with whatever LoadXml returns.
        string var = Path.Combine(Application.dataPath + "/Resources/LevelEditor/WayPath/", xmlName + ".xml");
        WayData result = Utility.LoadXml<WayData>(var);
        WayRoot =  result;
    }

    public void SetWayRootNull()
    {
        // Replaced at once with an empty WayData, so WayRoot is not left null and later Add calls
        // still have lists to fill.
        WayRoot = null;
        WayRoot = new WayData();
    }

    /// <summary>
    /// Names are not checked for duplicates, so the same name can be added twice. Delete and modify
    /// then act on every match.
    /// </summary>
    public void AddWayPoint(string pointName,Vector3 point)
    {
        WayPoint wayPoint = new WayPoint();
        wayPoint.WayPointName = pointName;
        wayPoint.WPoint = point;
        WayRoot.WayPoints.Add(wayPoint);
    }

    public void DeleteWayPoint(string pointName)
    {
        // Walks backwards so that RemoveAt does not shift unvisited items and skip a match.
        for (int i = WayRoot.WayPoints.Count - 1; i >= 0; i--)
        {
            if(WayRoot.WayPoints[i].WayPointName == pointName)
            {
                WayRoot.WayPoints.RemoveAt(i);
            }
        }
    }

    public void ModifyWayPoint(string pointName, Vector3 point)
    {
        for(int i = 0; i < WayRoot.WayPoints.Count; i++)
        {
            if (WayRoot.WayPoints[i].WayPointName == pointName)
            {
                WayRoot.WayPoints[i].WPoint = point;
            }
        }
    }

    public void AddWayPath(string pathName, List<Vector3> points)
    {
        WayPath wayPath = new WayPath();
        wayPath.WayPathName = pathName;
        // Stores the caller's list itself, not a copy, so later edits to points show up in WayRoot
        // and in anything saved afterwards.
        wayPath.PathPoints = points;
        WayRoot.WayPaths.Add(wayPath);
    }

    public void DeleteWayPath(string pathName)
    {
        for (int i = WayRoot.WayPaths.Count - 1; i >= 0; i--)
        {
            if (WayRoot.WayPaths[i].WayPathName == pathName)
            {
                WayRoot.WayPaths.RemoveAt(i);
            }
        }
    }

    public void ModifyWayPath(string pathName, List<Vector3> points)
    {
        for (int i = 0; i < WayRoot.WayPaths.Count; i++)
        {
            if (WayRoot.WayPaths[i].WayPathName == pathName)
            {
                WayRoot.WayPaths[i].PathPoints = points;
            }
        }
    }

    
}
