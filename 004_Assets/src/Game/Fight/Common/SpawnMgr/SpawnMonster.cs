/*
 * Singleton created on first access to Instance. Spawn reads an area's NPC id, resolves its model
 * name through LevelDataManager with a fallback name, and computes a random position and a yaw
 * rotation from the area data.
 */
using Cafe;
using Cafe.Model;
using UnityEngine;

internal class SpawnMonster
{
    private static SpawnMonster instance;
    private SpawnMonster() { }

    /// <summary>
    /// 系统实例
    /// </summary>
    public static SpawnMonster Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SpawnMonster();
            }
            return instance;
        }
    }

    /// <summary>
    /// Spawn指定NPC
    /// </summary>
    /// <param name="areaData">Area data.</param>
    public int Spawn(SpawnAreaData areaData)
    {
        int instId = 0;
        int npcId = areaData.npcData.npcId;
        string modelName = LevelDataManager.Instance.GetNpcModleById(npcId);
        // An empty model name and the "Unknow" marker both fall back to "DiPi".
        if (modelName == string.Empty ||modelName == "Unknow")
        {
            modelName = "DiPi";
        }

        //随机坐标
        Vector3 randomPos = DistributionPoint.Instance.GetRandPos(areaData);
        Vector3 event_monsterRot = new Vector3(0, areaData.npcData.npcRot, 0);

        return instId;
    }
}
