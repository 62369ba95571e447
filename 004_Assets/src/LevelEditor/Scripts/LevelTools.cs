/*
 * A single lazily created instance offers downward raycasts that find ground height at a point on
 * the given layers. GetLayerPos keeps x and z and takes y from GetNpcPosY.
 */
using UnityEngine;

using Cafe;

public class LevelTools 
{
    #region 字段
    private static LevelTools _instance = null;
    private LevelTools() { }
    #endregion

    public static LevelTools Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelTools();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 根据层来获取Y的精细位置
    /// </summary>
    public float GetNpcPosY(Vector3 startPos,int layerMask)
    {
        float y = 0;
        RaycastHit hit;
        // Casts up to 1000 units down from startPos itself; a hit gives its height plus 0.1, and a
        // miss gives 0.
        if (Physics.Raycast(startPos, Vector3.down, out hit, 1000, layerMask))
        {
            y = hit.point.y + 0.1f;
            Loger.Log("当前碰撞的成层是：" + hit.collider.gameObject.layer.ToString());
        }
        return y;
    }


    public float GetLayerPosY(Vector3 startPos, int layerMask)
    {
        float y = 0;
        // The ray starts 50 above the point and its length is y + 100, so for y 10 it runs from 60
        // to -50. The highest hit is kept, and a y of 0 counts as no hit yet; a miss returns 0.05.
        float sY = startPos.y + 50;

        float disY = sY + 50;
        Vector3 vec = new Vector3(startPos.x, sY, startPos.z);


        RaycastHit[] allResults = Physics.RaycastAll(vec, Vector3.down,disY, layerMask);

        foreach (RaycastHit result in allResults)
        {
            if (y != 0)
            {
                if (y < result.point.y)
                {
                    y = result.point.y;
                }
            }
            else
            {
                y = result.point.y;
            }
        }
        y += 0.05f;
        return y;
    }


    /// <summary>
    /// 根据层来获取精细坐标，主要为了解决高度问题
    /// </summary>
    public Vector3 GetLayerPos(Vector3 startPos, int layerMask)
    {
        float x = startPos.x;

        //获取精确的Y位置
        float y = GetNpcPosY(startPos, layerMask);
      
        float z = startPos.z;
        Vector3 tempPos = new Vector3(x, y, z);

        return tempPos; 
    }



}
