/*
 * Singleton that holds the runtime spawn state: spawned monsters and walls by instance id, one
 * SpaceMgr per space, the current space index and the counter used for new instance ids.
 * CreateInstance must run before Instance is used. SetSpawnData rebuilds the space managers from
 * loaded SpawnData, and GroupMgr fills Monsters and Walls as it spawns.
 */
using Cafe.Model;
using System.Collections.Generic;

public class SpawnNpcSystem
{
    /// <summary>
    /// Shared by SpawnFactory.NewInstanceId, which uses its negated value, and by
    /// SpawnNormalNpc.Spawn, which returns it as a positive value.
    /// </summary>
    private int _spawnNpcIndex;
    private static SpawnNpcSystem _instance = null;

    /// <summary>
    /// 环境物体容器
    /// </summary>
    private Dictionary<int, UnitInfo1> _monsters;
    private Dictionary<int, UnitInfo1> _walls;
    private Dictionary<int, SpaceMgr> _spaceMgrs;
    private int _spaceIndex;

    private SpawnNpcSystem()
    {
        Init();
    }

    /// <summary>
    /// 系统实例
    /// </summary>
    public static SpawnNpcSystem Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// 创建系统
    /// </summary>
    public static void CreateInstance()
    {
        if (_instance == null)
        {
            _instance = new SpawnNpcSystem();
        }
    }

    /// <summary>
    /// 阶段下表。阶段前后推进！
    /// </summary>
    public int SpaceIndex
    {
        get { return _spaceIndex; }
        set { _spaceIndex = value; }
    }

    /// <summary>
    /// 阶段数据(包括所有阶段的全部数据)
    /// </summary>
    public Dictionary<int, SpaceMgr> SpaceMgrs
    {
        get { return _spaceMgrs; }
    }

    /// <summary>
    /// 怪物容器
    /// </summary>
    public Dictionary<int, UnitInfo1> Monsters
    {
        get{ return _monsters; }
    }

    /// <summary>
    /// 墙体容器
    /// </summary>
    public Dictionary<int, UnitInfo1> Walls
    {
        get { return _walls; }
    }

    /// <summary>
    /// 生成Npc索引
    /// </summary>
    public int SpawnNpcIndex
    {
        get { return _spawnNpcIndex; }
        set { _spawnNpcIndex = value; }
    }

    /// <summary>
    /// 初始化系统
    /// </summary>
    private void Init()
    {
        _spaceIndex = 0;
        _walls = new Dictionary<int, UnitInfo1>();
        _monsters = new Dictionary<int, UnitInfo1>();
        _spaceMgrs = new Dictionary<int, SpaceMgr>();
        _spawnNpcIndex = 0;
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    private void ClearData()
    {
        // Walls and the id counter are not reset here, so both carry over between SetSpawnData
        // calls.
        _spaceMgrs.Clear();
        _monsters.Clear();
        _spaceIndex = 0;
    }

    public void SetSpawnData(SpawnData spData)
    {
        ClearData();
        // Null data leaves every space, monster and the space index cleared.
        if (spData == null)
        {
            return;
        }

        for (int i = 0; i < spData.spaces.Count; i++)
        {
            SpawnSpaceData spaceData = spData.spaces[i];
            int spaceId = spaceData.spaceId;
            // A SpaceMgr is built for every entry, but on a repeated spaceId only the first one is
            // kept.
            SpaceMgr spaceMgr = new SpaceMgr(spaceData);
            if (!_spaceMgrs.ContainsKey(spaceId))
            {
                _spaceMgrs.Add(spaceId, spaceMgr);
            }
        }
    }

    /// <summary>
    /// 通过实例id获取怪物信息
    /// </summary>
    /// <returns>The unit info.</returns>
    /// <param name="insId">Instance Id.</param>
    public UnitInfo1 GetUnitInfo(int insId)
    {
        // Looks only in Monsters, so a wall's instance id gives null.
        if (_monsters.ContainsKey(insId))
        {
            return _monsters[insId];
        }
        return null;
    }

    /// <summary>
    /// Gets阶段对象
    /// </summary>
    /// <returns>The space mgr.</returns>
    /// <param name="spaceId">阶段Id</param>
    public SpaceMgr GetSpaceMgr(int spaceId)
    {
        if (_spaceMgrs == null)
        {
            return null;
        }
        if (_spaceMgrs.ContainsKey(spaceId))
        {
            return _spaceMgrs[spaceId];
        }
        return null;
    }
}
