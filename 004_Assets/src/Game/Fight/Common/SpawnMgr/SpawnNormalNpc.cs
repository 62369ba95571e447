/*
 * Singleton that spawns a plain NPC directly from a prefab instead of going through SpawnFactory.
 * Spawn picks the NPC's model name, maps it to a resource id through a fixed name table, then
 * loads and instantiates that prefab. It places the NPC at a random point of the area with the
 * area's yaw, parents it under a scene object named NpcRoot, and returns the next value of
 * SpawnNpcSystem's shared counter. CreateInstance must run first, and SpawnNpcSystem must exist
 * before Spawn is called.
 */
using System.Collections.Generic;
using Cafe.Model;
using UnityEngine;
using WelvaBex.Managers.Res;
using Cafe;

public class SpawnNormalNpc
{
    private static SpawnNormalNpc _instance;
    private Dictionary<string, int> _npcDic;

    private SpawnNormalNpc()
    {
        Init();
    }

    public static SpawnNormalNpc Instance
    {
        get { return _instance; }
    }

    public static void CreateInstance()
    {
        if (_instance == null)
        {
            _instance  = new SpawnNormalNpc();
        }
    }

    public int Spawn(SpawnAreaData areaData)
    {
        int npcId = areaData.npcData.npcId;
        NpcPrototype npcProto = NpcSystem.Current.GetNpcProto((NpcPrototype.ID)npcId);

        string modelName = npcProto.Model;
        // An empty name, "Unknow" and "DiPi" all fall back to "ZhuMei".
        if (modelName == string.Empty || modelName == "Unknow" || modelName == "DiPi")
        {
            modelName = "ZhuMei";
        }

        GameObject npcObj = GameObject.Instantiate(LoadNpcPrefab(modelName));
        // The Rigidbody is added with gravity turned off, so the NPC takes part in physics without
        // falling.
        Rigidbody rb = npcObj.AddComponent<Rigidbody>();
        rb.useGravity = false;
        npcObj.name = "Npc_" + npcId;

        //随机坐标
        Vector3 randomPos = DistributionPoint.Instance.GetRandPos(areaData);
        Vector3 monsterRot = new Vector3(0, areaData.npcData.npcRot, 0);
        npcObj.transform.position = randomPos;
        npcObj.transform.Rotate(monsterRot);

        if (npcObj.GetComponent<NpcComponent>() == null)
        {
            NpcComponent npcComp = npcObj.AddComponent<NpcComponent>();
            npcComp.NpcId = npcId;
        }

        //赋予npcRoot
        GameObject root = GameObject.Find("NpcRoot");
        if (root == null)
        {
            root = new GameObject("NpcRoot");
        }
        if (root != null)
        {
            npcObj.transform.SetParent(root.transform);
        }

        // This counter is shared with SpawnFactory.NewInstanceId, so using both spawners advances
        // the same sequence. For example, a counter of 4 becomes 5 and 5 is returned.
        SpawnNpcSystem.Instance.SpawnNpcIndex++;
        return SpawnNpcSystem.Instance.SpawnNpcIndex;
    }

    private void Init()
    {
        _npcDic = new Dictionary<string, int>();
        AddId();
    }

    private GameObject LoadNpcPrefab(string name)
    {
        int resId = GetNpcResIdByName(name);
        ResId id = ResId.mk(1, resId, 1);
        return SingletonMono<ResManager>.Current.LoadAsset(id).LoadPrefab() as GameObject;
    }

    private void AddId()
    {
        string LiYingQiong = "LiYingQiong";
        string ZJQN = "ZJQN";
        string ZhuMei = "ZhuMei";
        string QFMJ = "QFMJ";
        string XianHe = "XianHe";

        _npcDic.Add(LiYingQiong, 3002);
        _npcDic.Add(ZJQN, 3006);
        _npcDic.Add(ZhuMei, 3007);
        _npcDic.Add(QFMJ, 3003);
        _npcDic.Add(XianHe, 3004);
    }

    private int GetNpcResIdByName(string name)
    {
        if (_npcDic.ContainsKey(name))
        {
            return _npcDic[name];
        }
        // Names that are not in the table give resource id 0.
        return 0;
    }
}
