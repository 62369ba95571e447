/*
 * Lazily created singleton that pre-instantiates inactive monster GameObjects for the current
 * scene and hands them out for reuse. On first access it reads the scene's spawn areas, takes the
 * model name of each distinct NPC id, and loads each model's prefab from Resources. It then clones
 * PoolCount inactive copies of each model, plus a "Default" pool. CreateMonsterObj activates a
 * free clone, and DestroyMonsterObj deactivates it again. Both match a clone to its pool through
 * the GameObject name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpawnMonsterPool
{
    /// <summary>
    /// Key of the fallback pool, used for models that have no pool of their own.
    /// </summary>
    private string _default;
    private SpawnData _spawnData;
    private List<string> _monsterModels;
    /// <summary>
    /// Number of clones to create for each model; it also serves as the set of models already
    /// handled.
    /// </summary>
    private Dictionary<string,int> _monstersCount;
    /// <summary>
    /// Pools of clones keyed by model; a model gets an entry only if its prefab loaded.
    /// </summary>
    private Dictionary<string,List<GameObject>> _monsterObjs;
    private Dictionary<string, UnityEngine.Object> _monstersRes;

    private static SpawnMonsterPool _instance = null;
    /// <summary>
    /// Runs at the first access to Instance, so the current scene's spawn data must already be
    /// available through SpawnDataSystem by then.
    /// </summary>
    private SpawnMonsterPool()
    {
        Init();
    }

    /// <summary>
    /// 系统实例
    /// </summary>
    public static SpawnMonsterPool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SpawnMonsterPool();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 怪物池数量
    /// </summary>
    public int PoolCount
    {
        get;
        set;
    }
    /// <summary>
    /// 克隆Monsters
    /// </summary>
    /// <returns>The monster.</returns>
    public GameObject CreateMonsterObj(string model)
    {
        GameObject monster = null;

        if (_monsterObjs.ContainsKey(model))
        {
            List<GameObject> monsters = _monsterObjs[model];
            // Returns the first inactive clone after activating it.
            foreach (var item in monsters)
            {
                if (!item.activeInHierarchy)
                {
                    item.SetActive(true);
                    monster = item;
                    return monster;
                }
            }

        }
        else
        {
            //没有相关model则克隆Default
            List<GameObject> monsters = _monsterObjs[_default];
            foreach (var item in monsters)
            {
                if (!item.activeInHierarchy)
                {
                    item.SetActive(true);
                    monster = item;
                    return monster;
                }
            }
        }

        // When every clone in the chosen pool is active, this returns null; the pool never grows
        // here.
        return monster;
    }

    /// <summary>
    /// 隐藏怪物对象
    /// </summary>
    /// <param name="obj">Object.</param>
    public void DestroyMonsterObj(GameObject obj)
    {
        // Pooled clones are named after their pool key when created, so a name that matches a key
        // means the object is deactivated for reuse; any other object is destroyed.
        if (_monsterObjs.ContainsKey(obj.name))
        {
            obj.SetActive(false);
        }
        else
        {
            GameObject.Destroy(obj);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        _default = "Default";
        _monsterModels = new List<string>();
        _monstersCount = new Dictionary<string, int>();
        _monsterObjs = new Dictionary<string, List<GameObject>>();
        _monstersRes = new Dictionary<string, UnityEngine.Object>();

        // This must be set before GetMonstersModel, because the clone counts are read from it.
        PoolCount = 20;

        GetMonstersModel();
    }

    /// <summary>
    /// 读取刷怪配置，获得本关卡的全部怪物模型名称
    /// </summary>
    void GetMonstersModel()
    {
        Clear();

        _spawnData = SpawnDataSystem.Instance.CurSceneNpcData;
        List<SpawnAreaData> areaDatas = _spawnData.areas;

        List<int> npcs = new List<int>();
        for (int i = 0; i < areaDatas.Count; i++)
        {
            // Deduplicates by NPC id; two ids that share a model are deduplicated again in
            // CreateMonsterObj.
            if ( !npcs.Contains(areaDatas[i].npcData.npcId))
            {
                npcs.Add(areaDatas[i].npcData.npcId);
                _monsterModels.Add(LevelDataManager.Instance.GetNpcModleById(areaDatas[i].npcData.npcId));
            }
        }
        CreateMonsterObj();
    }

    void Clear()
    {
        _monsterModels.Clear();
        _monstersCount.Clear();
        _monstersRes.Clear();
    }

    /// <summary>
    /// 创建MonsterObj
    /// </summary>
    void CreateMonsterObj()
    {
        for (int i = 0; i < _monsterModels.Count; i++)
        {
            string model = _monsterModels[i];
            // Skips a model that appears more than once in _monsterModels.
            if (_monstersCount.ContainsKey(model))
            {
                continue;
            }
            _monstersCount.Add(model, 0);
            _monstersRes.Add(model, CreateMonsterRes(model));
            SetMonsterCount(model,PoolCount);
        }
        CloneLvMonsters();
    }

    void SetMonsterCount(string model, int count)
    {
        if (_monstersCount.ContainsKey(model))
        {
            _monstersCount[model] = count;
        }
    }

    void CloneLvMonsters()
    {
        // The Default pool is built first and gets PoolCount clones whether or not any model is
        // missing.
        CreateDefault();
        for (int i = 0; i < _monstersCount.Count; i++)
        {
            string[] models = _monstersCount.Keys.ToArray();
            CloneMonster(models[i], _monstersCount[models[i]]);
        }
    }

    UnityEngine.Object CreateMonsterRes(string model)
    {
        // A null or empty model falls back to "DiPi".
        if (model == string.Empty || model == null)
        {
            model = "DiPi";
        }
        // For example, model "Orc" loads "Fight/Unit/Enemy/Orc/Orc".
        string path = "Fight/Unit/Enemy/" + model + "/" + model;
        UnityEngine.Object monsterRes = Resources.Load(path);
        return monsterRes;
    }
   
    void CloneMonster(string model,int count = 1)
    {
        // A count of zero or less still clones one object.
        if (count <= 0)
        {
            count = 1;
        }
        // The list is created only when the prefab loaded, so models with a null resource get no
        // pool and fall back to Default.
        if (_monstersRes.ContainsKey(model) && _monstersRes[model] != null && !_monsterObjs.ContainsKey(model))
        {
            _monsterObjs.Add(model, new List<GameObject>());
        }
        if (_monstersRes.ContainsKey(model) && _monsterObjs.ContainsKey(model))
        {
            for (int i = 0; i < count; i++)
            {
                if (_monstersRes[model] != null)
                {
                    GameObject go = (GameObject)GameObject.Instantiate(_monstersRes[model] as GameObject);
                    go.name = model;
                    go.SetActive(false);
                    _monsterObjs[model].Add(go);
                }
            }
        }
    }

    void CreateDefault()
    {
        int count = PoolCount;
        _monsterObjs.Add(_default, new List<GameObject>());
        for (int i = 0; i < count; i++ )
        {
            // Default clones come from CreateMonsterRes(null), which means the "DiPi" prefab.
            GameObject go = (GameObject)GameObject.Instantiate(CreateMonsterRes(null) as GameObject);
            go.name = _default;
            go.SetActive(false);
            _monsterObjs[_default].Add(go);
        }
    }
}
