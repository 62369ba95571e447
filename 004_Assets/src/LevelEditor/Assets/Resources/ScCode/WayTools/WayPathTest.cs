/*
 * Test component that reads a path's point positions from the scene by path name and then flags
 * the test as started.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayPathTest : MonoBehaviour
{
    List<Vector3> points;

    bool isStart;
    int pointIndex;
    void Awake()
    {
        
        pointIndex = 1;
        isStart = false;
        points = new List<Vector3>();
    }

    public void SetPathName(string pathName)
    {
        GameObject paths = WayObjectTool.Instance.FindPaths();
        // Looks only among the direct children of WayPaths. If no child has that name, the method
        // returns without logging.
        Transform transPath = paths.transform.Find(pathName);
        if(transPath != null)
        {
            WayPathComponent wpc = transPath.GetComponent<WayPathComponent>();
            if (wpc != null)
            {
                // Positions are appended rather than replacing earlier ones, so calling this twice
                // puts both paths' points in the list.
                foreach (GameObject go in wpc.points)
                {
                    points.Add(go.transform.position);
                }

                StartTest();
            }
            else
            {
                Loger.Log("路径为空，请检查路径名是否正确！");
            }

        }
        

        


    }

    public void StartTest()
    {
        isStart = true;
    }

    void Update()
    {
        if(isStart)
        {
            
        }
    }
}
