/*
 * Lazily created singleton that, for each trigger in the current scene's trigger data, builds its
 * object through SpawnToolNpc. It then attaches the behaviour matching the space's spawn type and
 * passes it the space Id. Triggers whose space is not found are skipped.
 */
using Cafe;
using UnityEngine;

public class TriggerSystem
{
    private static TriggerSystem _instance;

    private TriggerSystem()
    {
    }

    public static TriggerSystem Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TriggerSystem();
            }
            return _instance;
        }
    }

    public void CreateTrigger()
    {
        var data = SpawnDataSystem.Instance.CurSceneTriggerData;
        for (int i = 0; i < data.Triggers.Count; i++)
        {
            SpawnTrigger trigger = data.Triggers[i];

            SpawnSpaceData spawnSpace = SpawnDataSystem.Instance.GetSpaceData(trigger.SpaceId);
            if (spawnSpace != null)
            {
                // SpawnTriggerByType looks the space up again. For the order type, go is null when
                // the prefab fails to load, and AddComponent then throws.
                GameObject go = SpawnToolNpc.Instance.SpawnTriggerByType(trigger);

                switch (spawnSpace.spawnType)
                {
                    case Cafe.GameEnum.SpawnType.ENTERSPAWN:

                        TriggerEnterBattleScene enter = go.AddComponent<TriggerEnterBattleScene>();
                        enter.SpawnSpaceId = trigger.SpaceId;
                        break;
                    case Cafe.GameEnum.SpawnType.ORDERSPAWN:
                        TriggerOrderSpawn order = go.AddComponent<TriggerOrderSpawn>();
                        order.SpaceId = trigger.SpaceId;
                        break;
                }
            }
        }
    }
}
