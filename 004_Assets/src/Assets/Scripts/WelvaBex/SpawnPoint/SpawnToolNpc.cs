/*
 * Lazily created singleton that builds scene objects for spawn trigger records. SpawnTriggerObject
 * instantiates the trigger prefab from Resources under a "TriggerRoot" object, which it finds or
 * creates by name. SpawnTriggerByType looks up the record's space and, by spawn type, makes either
 * an empty object or an instance of the same prefab. It parents either one under RootMgr's
 * TriggerRoot. Position, rotation and scale from the record are applied only on the prefab paths.
 */
using UnityEngine;

class SpawnToolNpc
{
    private static SpawnToolNpc instance;

    private SpawnToolNpc()
    {
    }

    public static SpawnToolNpc Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SpawnToolNpc();
            }
            return instance;
        }
    }

    public GameObject SpawnTriggerObject(SpawnTrigger stData)
    {
        if (stData == null) return null;
        var root = GameObject.Find("TriggerRoot");
        if (root == null)
        {
            root = new GameObject("TriggerRoot");
        }

        GameObject triggerObj = null;

        string prefabName = "Prefabs/TriggerPrefabs/SpawnTriggerObject";
        // Resources.Load returns null when no asset exists at that path in a Resources folder, and
        // the method then returns null.
        var go = Resources.Load(prefabName);
        if (go != null)
        {
            var data = (SpawnTrigger)stData;

            triggerObj = MonoBehaviour.Instantiate(go as GameObject);
            triggerObj.name = "Trigger_" + data.Id;

            triggerObj.transform.position = data.Pos;
            // Rotate adds the record's Euler angles on top of the prefab's own rotation instead of
            // replacing it.
            triggerObj.transform.Rotate(data.Rot);
            triggerObj.transform.localScale = data.Scl;

            triggerObj.transform.SetParent(root.transform);
        }
        return triggerObj;
    }

    public GameObject SpawnTriggerByType(SpawnTrigger stData)
    {
        if (stData == null) return null;

        GameObject triggerObj = null;

        SpawnSpaceData spaceData = SpawnDataSystem.Instance.GetSpaceData(stData.SpaceId);
        if (spaceData != null)
        {
            // An unknown space or any other spawn type leaves triggerObj null.
            switch (spaceData.spawnType)
            {
                case Cafe.GameEnum.SpawnType.ENTERSPAWN:
                    triggerObj = SpawnTriggerEnter(stData);
                    break;
                case Cafe.GameEnum.SpawnType.ORDERSPAWN:
                    triggerObj = SpawnTriggerOrder(stData);
                    break;
            }
        }

        return triggerObj;

    }

    private GameObject SpawnTriggerEnter(SpawnTrigger stData)
    {
        // No transform values from the record are applied: the new object sits at the world
        // origin, and SetParent keeps that world position.
        GameObject triggerObj = new GameObject();
        triggerObj.name = "Trigger_" + stData.Id;
        triggerObj.transform.SetParent(SingletonMono<RootMgr>.Current.TriggerRoot);

        return triggerObj;
    }
    private GameObject SpawnTriggerOrder(SpawnTrigger stData)
    {
        if (stData == null) return null;

        GameObject triggerObj = null;

        string prefabName = "Prefabs/TriggerPrefabs/SpawnTriggerObject";
        var go = Resources.Load(prefabName);
        if (go != null)
        {
            var data = (SpawnTrigger)stData;

            triggerObj = MonoBehaviour.Instantiate(go as GameObject);
            triggerObj.name = "Trigger_" + data.Id;

            triggerObj.transform.position = data.Pos;
            triggerObj.transform.Rotate(data.Rot);
            triggerObj.transform.localScale = data.Scl;

            triggerObj.transform.SetParent(SingletonMono<RootMgr>.Current.TriggerRoot);
        }
        return triggerObj;
    }

}
