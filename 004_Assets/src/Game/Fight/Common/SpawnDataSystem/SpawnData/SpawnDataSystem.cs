/*
 * Singleton that loads one level's spawn data and trigger data, and indexes the spawn entries by
 * id for lookup. CreateInstance must run before Instance is read, because Instance only returns
 * the stored field and is null until then. SetSpawnData clears the previous state and builds
 * resource paths from the level id. It then loads spawn data, fills the area, group and space
 * dictionaries keyed by their own ids, and loads trigger data. The Get methods read those
 * dictionaries and return null for ids that were not loaded, so they give results only after
 * SetSpawnData has run.
 */
using Cafe;
using Cafe.Model;
using System.Linq;
using System.Collections.Generic;

public class SpawnDataSystem
{
    private static SpawnDataSystem _instance = null;

    private SpawnData _curSceneNpcData;
    private SpawnTriggerData _curSceneTriggerData;

    /// <summary>
    /// 区域数据
    /// </summary>
    private Dictionary<int, SpawnAreaData> _areaNpcData;

    /// <summary>
    /// 小组数据
    /// </summary>
    private Dictionary<int, SpawnGroupData> _groupNpcData;

    /// <summary>
    /// 阶段数据
    /// </summary>
    private Dictionary<int, SpawnSpaceData> _spaceNpcData;


    private SpawnDataSystem()
    {
        Init();
    }

    /// <summary>
    /// 系统实例
    /// </summary>
    public static SpawnDataSystem Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// 创建系统
    /// </summary>
    public static void CreateInstance()
    {
        // Repeated calls keep the first instance, so data that is already loaded survives a second
        // call.
        if (_instance == null)
        {
            _instance = new SpawnDataSystem();
        }
    }

    /// <summary>
    /// 当前场景怪物数据
    /// </summary>
    public SpawnData CurSceneNpcData
    {
        get { return _curSceneNpcData; }
    }

    /// <summary>
    /// 当前场景触发器数据
    /// </summary>
    public SpawnTriggerData CurSceneTriggerData
    {
        get { return _curSceneTriggerData; }
    }

    /// <summary>
    /// 场景怪物区域数据
    /// </summary>
    public Dictionary<int, SpawnAreaData> AreaNpcData
    {
        get { return _areaNpcData; }
    }

    /// <summary>
    /// 场景怪物小组数据
    /// </summary>
    public Dictionary<int, SpawnGroupData> GroupNpcData
    {
        get { return _groupNpcData; }
    }

    /// <summary>
    /// 场景怪物阶段数据
    /// </summary>
    public Dictionary<int, SpawnSpaceData> SpaceNpcData
    {
        get { return _spaceNpcData; }
    }

    /// <summary>
    /// 设置系统
    /// </summary>
    /// <param name="sceneName">当前场景名称</param>
    public void SetSpawnData(string sceneName,int levelId)
    {
        // Clearing must come first because SetMonsterData uses Dictionary.Add. Add throws on an id
        // that is already present, so ids left over from the previous level would break the load.
        SetSpawnDataNull();

        SetMonsterData(sceneName, levelId);
        SetTriggerData(sceneName, levelId);
    }

    /// <summary>
    /// 获得阶段数据
    /// </summary>
    /// <returns>阶段数据</returns>
    /// <param name="spId">阶段Id</param>
    public SpawnSpaceData GetSpaceData(int spId) 
    {
        if (_spaceNpcData.ContainsKey(spId))
        {
            SpawnSpaceData data = _spaceNpcData[spId];
            return data;
        }
        return null;
    }

    /// <summary>
    /// 获得小组数据
    /// </summary>
    /// <returns>小组数据</returns>
    /// <param name="gpId">小组Id</param>
    public SpawnGroupData GetGroupData(int gpId)
    {
        if (_groupNpcData.ContainsKey(gpId))
        {
            SpawnGroupData data = _groupNpcData[gpId];
            return data;
        }
        return null;
    }

    /// <summary>
    /// 获得区域数据
    /// </summary>
    /// <returns>区域数据</returns>
    /// <param name="areaId">区域Id</param>
    public SpawnAreaData GetAreaData(int areaId)
    {
        if (_areaNpcData.ContainsKey(areaId)) {
            SpawnAreaData data = _areaNpcData[areaId];
            return data;
        }
        return null;
    }

    /// <summary>
    /// 获得单位数据
    /// </summary>
    /// <returns>单位数据</returns>
    /// <param name="npcId">单位Id</param>
    public SpawnAreaData GetUnitData(int npcId)
    {
        // This is a linear scan over every area. It returns the first area whose NPC id matches,
        // in dictionary enumeration order. The result is the area record, not a spawned unit.
        SpawnAreaData[] datas = _areaNpcData.Values.ToArray();
        if (datas == null || datas.Length == 0) {
            return null;
        }
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].npcData.npcId == npcId)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 初始化系统
    /// </summary>
    private void Init()
    {
        // Starts with empty data and empty dictionaries, so the getters and ClearData work before
        // any level is loaded.
        _curSceneNpcData = new SpawnData();
        _curSceneTriggerData = new SpawnTriggerData();
        _areaNpcData = new Dictionary<int, SpawnAreaData>();
        _groupNpcData = new Dictionary<int, SpawnGroupData>();
        _spaceNpcData = new Dictionary<int, SpawnSpaceData>();
    }

    /// <summary>
    /// 加载怪物数据
    /// </summary>
    private void SetMonsterData(string sceneName,int levelId) 
    {
        string path = GetNpcPath(sceneName,levelId);
        // If the first lookup gives null, an empty SpawnData is used instead. Otherwise the value
        // kept is the one returned by LevelDataManager.
        _curSceneNpcData = WelvaBex.Utility.GetLevelXmlData<SpawnData>(path, string.Empty) != null ? LevelDataManager.Instance.GetLevelXmlData<SpawnData>(path, string.Empty) : new SpawnData();

        // The check guards against the LevelDataManager call itself returning null.
        if (_curSceneNpcData != null)
        {
            //加载区域数据
            for (int i = 0; i < _curSceneNpcData.areas.Count; i++)
            {
                int areaID = _curSceneNpcData.areas[i].areaId;
                SpawnAreaData data = _curSceneNpcData.areas[i];
                // Add throws on a repeated areaId, so area ids must be unique within one level's
                // data. The same holds for group ids and space ids below.
                _areaNpcData.Add(areaID, data);
            }

            //加载小组数据
            for (int i = 0; i < _curSceneNpcData.groups.Count; i++)
            {
                int groupID = _curSceneNpcData.groups[i].groupId;
                SpawnGroupData data = _curSceneNpcData.groups[i];
                _groupNpcData.Add(groupID, data);
            }

            //加载阶段数据
            for (int i = 0; i < _curSceneNpcData.spaces.Count; i++)
            {
                int scID = _curSceneNpcData.spaces[i].spaceId;
                SpawnSpaceData data = _curSceneNpcData.spaces[i];
                _spaceNpcData.Add(scID, data);
            }
        }
    }

    private void SetTriggerData(string sceneName,int levelId)
    {
        string path = GetTriggerPath(sceneName, levelId);
        // Same pattern as the spawn data load. If the first lookup is null, an empty
        // SpawnTriggerData is kept.
        _curSceneTriggerData = WelvaBex.Utility.GetLevelXmlData<SpawnTriggerData>(path, string.Empty) != null ? LevelDataManager.Instance.GetLevelXmlData<SpawnTriggerData>(path, string.Empty) : new SpawnTriggerData();
    }

    /// <summary>
    /// Returns a path only when the level exists, its scene exists and that scene's ResourceName
    /// equals sceneName; otherwise it returns an empty string. The path is built from the level id,
    /// not the scene name. For example, level 1001 in the matching scene gives
    /// "SpawnData/1001_Data".
    /// </summary>
    private string GetNpcPath(string sceneName,int levelId)
    {
        Level mLvl = LevelSystem.Current.GetLevel((LevelID)levelId);
        if (mLvl == null)
        {
            return string.Empty;
        }

        Scene scene = Scene.GetScene((Scene.ID)mLvl.SceneId);
        if (scene == null)
        {
            return string.Empty;
        }

        if (scene.ResourceName == sceneName)
        {
            return GetPath(levelId.ToString(), "Data");
        }
        return string.Empty;
    }

    /// <summary>
    /// Uses the same three checks as GetNpcPath but with the trigger folder. For example, level
    /// 1001 gives "TriggerData/1001_Trigger".
    /// </summary>
    private string GetTriggerPath(string sceneName,int levelId)
    {
        Level mLvl = LevelSystem.Current.GetLevel((LevelID)levelId);
        if (mLvl == null)
        {
            return string.Empty;
        }

        Scene scene = Scene.GetScene((Scene.ID)mLvl.SceneId);
        if (scene == null)
        {
            return string.Empty;
        }

        if (scene.ResourceName == sceneName)
        {
            return GetPath(levelId.ToString(), "Trigger");
        }
        return string.Empty;
    }
    /// <summary>
    /// Builds "{folder}{name}_{model}", where the folder is chosen by model. A model other than
    /// "Data" or "Trigger" yields an empty string.
    /// </summary>
    private string GetPath(string sceneName, string model)
    {
        if (sceneName == string.Empty	|| sceneName == string.Empty ||sceneName == null)
        {
            return string.Empty;
        }

        string unitPath = string.Empty;
        if (model == "Data")
        {
            unitPath = string.Format("{0}{1}_{2}", "SpawnData/", sceneName, model);
        }
        if (model == "Trigger")
        {
            unitPath = string.Format("{0}{1}_{2}", "TriggerData/", sceneName, model);
        }

        return unitPath;
    }

    /// <summary>
    /// 清理场景怪物数据
    /// </summary>
    private void SetSpawnDataNull()
    {
        // Both references stay null until SetMonsterData and SetTriggerData assign them again.
        _curSceneNpcData = null;
        _curSceneTriggerData = null;
        ClearData();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    private void ClearData()
    {
        // The dictionaries are cleared in place rather than replaced, so references taken earlier
        // through AreaNpcData and the other properties see the new contents.
        _areaNpcData.Clear();
        _groupNpcData.Clear();
        _spaceNpcData.Clear();
    }
}
