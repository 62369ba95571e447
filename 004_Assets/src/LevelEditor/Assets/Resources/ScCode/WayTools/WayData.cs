/*
 * Data shape that WayController saves and loads: a list of named single points and a list of named
 * paths, each path an ordered list of positions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class WayData
{

    public List<WayPoint> WayPoints;
    public List<WayPath> WayPaths;

    public WayData()
    {
        WayPoints = new List<WayPoint>();
        WayPaths = new List<WayPath>();
    }
}

public class WayPath
{
    public string WayPathName;
    public List<Vector3> PathPoints;

    public WayPath()
    {
        // New entries get a bare prefix as their name, and WayController's add methods overwrite
        // it.
        WayPathName = "WayPath_";
        PathPoints = new List<Vector3>();
    }
}

public class WayPoint
{
    public string WayPointName;
    public Vector3 WPoint;

    public WayPoint()
    {
        WayPointName = "WayPoint_";
        WPoint = Vector3.zero;
    }
}
