/*
 * Lazily created singleton that picks a point inside a spawn area. A random angle and a radius
 * drawn uniformly from 0 to areaRadius give an offset on the XZ plane around areaPos, with y set
 * to 0.
 */
using UnityEngine;

/// <summary>
/// 在刷怪区域内取随机点
/// </summary>
public class DistributionPoint
{
    private static DistributionPoint _instance;

    public static DistributionPoint Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DistributionPoint();
            }
            return _instance;
        }
    }

    public Vector3 GetRandPos(SpawnAreaData areaData)
    {
        float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        float radius = Random.Range(0f, areaData.areaRadius);
        return new Vector3(areaData.areaPos.x + radius * (float)System.Math.Cos(angle), 0, areaData.areaPos.y + radius * (float)System.Math.Sin(angle));
    }
}
