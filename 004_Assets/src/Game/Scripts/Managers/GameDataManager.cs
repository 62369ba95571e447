/*
 * Prepares level data through one instance that CreateInstance builds. It passes a scene and level
 * id to the spawn systems, loads XML text assets from Resources under LevelEditor/ and
 * deserializes them, and reads NPC model names, unit categories and waypoint paths. Instance only
 * returns the stored field, so it is null until CreateInstance has run. GetNpcModleById and
 * GetUnitType look NPCs up through the NpcSystem singleton, not the local dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Cafe;
using Cafe.DB;
using Cafe.Model;
using Cafe.UI;
using static Cafe.GameEnum;


/// <summary>
/// 关卡数据管理器：该类用来处理所有与关卡相关的数据（包括进入关卡前[XML]数据准备）
/// </summary>
public class LevelDataManager  {

    private LevelDataManager()
    {
        Init();
    }

    public static LevelDataManager Instance
    {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// 创建实例（在游戏开始时调用（app.cs的Awake()）
    /// </summary>
    public static void CreateInstance()
    {
        if(_instance == null)
        {
            _instance = new LevelDataManager();
        }
    }

    void Init()
    {
        _winType = WindowType.MAINWIN;

        _xmlName = string.Empty;

        Clear();
    }



    void ConnectDb()
    {
        // Points App.SqliteDb at landemex.db in StreamingAssets, then opens and at once closes the
        // DbManager connection with its UseRemote setting.
        App.SqliteDb = WelvaBex.Utility.GetPathInStreamingAssets("landemex.db");

        Cafe.Core.SafeSingleton<DbManager>.Current.Connect(Cafe.Core.SafeSingleton<DbManager>.Current.UseRemote);
        Cafe.Core.SafeSingleton<DbManager>.Current.Disconnect();

        //查询完后，关闭数据库连接 
    }

    void LoadDb()
    {
    }

    void Clear()
    {
    }

   

    void GetMapPointData()
    {
    }
    /// <summary>
    /// 根据npc的ID，获取一个NPC的属性记录
    /// </summary>
    public NpcPrototype GetNpcProto(NpcPrototype.ID id)
    {
        // An id with no entry yields null instead of the exception the indexer would throw.
        return _npcSet.ContainsKey(id) ? _npcSet[id] : null;
    }

    public void SetDataNull()
    {
       
    }



    public WindowType WinType
    {
        get { return _winType; }
        set { _winType = value; }
    }

    public void GetNewLevelXmlData(string sceneName, int levelId)
    {
      
        // SpawnNpcSystem gets CurSceneNpcData only after SpawnDataSystem has been given this scene
        // and level.
        SpawnDataSystem.Instance.SetSpawnData(sceneName,levelId);
        SpawnNpcSystem.Instance.SetSpawnData(SpawnDataSystem.Instance.CurSceneNpcData);

    }

    public void GetStaticGameData()
    {
      
    }

    public T GetLevelXmlData<T>(string xmlName, string path2 = "")
    {
        // With no sub-folder, the name Map1_Way loads LevelEditor/Map1_Way; with path2 WayPath it
        // loads LevelEditor/WayPath/Map1_Way. A missing asset returns default(T), which is null
        // for reference types.
        string path = "LevelEditor/";

        if (path2 == string.Empty || path2 == string.Empty)
        {
            path += xmlName;
        }
        else
        {
            path += path2+"/"+ xmlName;
        }

        TextAsset text = Resources.Load<TextAsset>(path) != null ? Resources.Load<TextAsset>(path) : null;

        if(text == null)
        {
            return default(T);
        }

        return WelvaBex.Utility.LoadXmlText<T>(text.text); 
    }


    /// <summary>
    /// 根据游戏编号获取模型资源编号
    /// </summary>
    public string GetNpcModleById(int npcId)
    {
        string result = string.Empty;

        NpcPrototype.ID resId = (NpcPrototype.ID)npcId;
        // The int is cast straight to NpcPrototype.ID; a null or empty Model falls back to DiPi.
        result = GameSystem.Singleton<NpcSystem>.Current.GetNpcProto(resId).Model;

        if (string.IsNullOrEmpty(result))
        {
            result = "DiPi";
        }

        return result;
    }

    /// <summary>
    /// 根据游戏编号获取模型类型
    /// </summary>
    public int GetUnitType(int npcId)
    {
        int result = 0;
        NpcPrototype.ID resId = (NpcPrototype.ID)npcId;
        result = (int)GameSystem.Singleton<NpcSystem>.Current.GetNpcProto(resId).Category;
        return result;
    }

      public List<Vector3> GetLvDataV3Path(string sceneName,int index = 1)
    {
        // Callers count paths from 1, so index 1 reads WayPaths[0]; 0 is left as it is and also
        // reads the first path.
        if (index > 0)
        {
            index--;
        }
        List<Vector3> points = new List<Vector3>();
        WayData wayData = GetLevelXmlData<WayData>(sceneName+"_Way", "WayPath");
        // A missing way file gives null, no matching path gives an empty list, and a match returns
        // the stored PathPoints list itself, not a copy.
        if (wayData != null)
        {
            if (wayData.WayPaths.Count > 0 && index < wayData.WayPaths.Count)
            {
                List<Vector3> tmpPoints = wayData.WayPaths[index].PathPoints;
                points = tmpPoints;
            }
        }
        else
        {
            points = null;
        }
        return points;        
    }
    #region 私有字段

    private static LevelDataManager _instance = null;

    private Dictionary<NpcPrototype.ID, NpcPrototype> _npcSet = new Dictionary<NpcPrototype.ID, NpcPrototype>();

   

    private WindowType _winType;

    private static String _xmlName;

    #endregion

}
