/*
 * Manages one spawn phase: it builds a GroupMgr for each group id listed in the phase config,
 * spawns the group at the current index, and reports when the phase has finished. The constructor
 * must run Init before SetSpaceDate, because SetSpaceDate fills the dictionary that Init creates.
 * SpaceOver is computed on every read by checking all groups. The first time every group reports
 * over, the phase latches as finished and collects and removes the temporary walls its groups
 * created.
 */
using System.Collections.Generic;
using System.Linq;

public class SpaceMgr
{
    private int _spaceId;
    private List<int> _groupIds;
    private SpawnSpaceData _spaceData;
    private Dictionary<int, GroupMgr> _groupMgrs;
    private int _gpIndex;//记录当前阶段组的下标

    /// <summary>
    /// 本身创建的墙 方便清除
    /// </summary>
    private List<UnitInfo1> _walls;
    /// <summary>
    /// Latch for CheckOver: once set, it stays true, so walls are gathered and cleared only once.
    /// </summary>
    private bool _spaceOver;

    /// <summary>
    /// Init resets every field first; the config values then overwrite the defaults, and
    /// SetSpaceDate builds the groups from them.
    /// </summary>
    public SpaceMgr(SpawnSpaceData spaceData)
    {
        Init();
        _spaceData = spaceData;
        _spaceId = spaceData.spaceId;
        SetSpaceDate();
    }

    /// <summary>
    /// 阶段id
    /// </summary>
    public int SpaceId
    {
        get { return _spaceId; }
    }

    /// <summary>
    /// 阶段包含的小组Id
    /// </summary>
    public List<int> GroupIds
    {
        get{ return _groupIds; }
    }

    /// <summary>
    /// 阶段包含的小组数据
    /// </summary>
    public Dictionary<int, GroupMgr> GroupMgrs
    {
        get{ return _groupMgrs; }
    }

    /// <summary>
    /// 当前阶段组下标
    /// </summary>
    public int GpIndex
    {
        get{ return _gpIndex; }
        set{ _gpIndex = value; }
    }

    /// <summary>
    /// 生成阶段怪物和阻挡
    /// </summary>
    public void SpawnSpace()
    {
        // When the index is past the end or there are no groups, this returns 0, and nothing
        // spawns unless a group with id 0 was configured.
        int gpId = GetCurGorupId();
        if (_groupMgrs.ContainsKey(gpId))
        {
            _groupMgrs[gpId].SpawnGroup(_spaceId);
        }
    }

    /// <summary>
    /// 获取小组管理类
    /// </summary>
    /// <returns>The group mgr.</returns>
    /// <param name="gpId">小组id</param>
    public GroupMgr GetGroupMgr(int gpId)
    {
        // A null or empty dictionary, or an unknown id, yields null.
        if (_groupMgrs == null || _groupMgrs.Count == 0)
        {
            return null;
        }
        if (_groupMgrs.ContainsKey(gpId))
        {
            return _groupMgrs[gpId];
        }
        return null;
    }

    /// <summary>
    /// 使用下标获取当前阶段组的Id 
    /// 记录刷新的大组Id的下标_gpIndex,每次用新的Id填补_gpIndex的Id容器
    /// </summary>
    /// <returns>The cur gorup identifier.</returns>
    public int GetCurGorupId()
    {
        if (_groupIds == null || _groupIds.Count == 0)
        {
            return 0;
        }

        // This passes exactly when _gpIndex < Count. With 3 ids, index 2 gives 3 - 2 = 1 and
        // returns the third id; index 3 gives 0 and falls through to return 0.
        if (_groupIds.Count - _gpIndex >= 1)
        {
            return _groupIds[_gpIndex];
        }
        return 0;
    }

    /// <summary>
    /// 阶段组已经完成，清除临时阻挡
    /// </summary>
    public void CleanWalls()
    {       
        for (int i = 0; i < _walls.Count; i++)
        {
            //若该墙属于该SpaceInfo
            if (_walls[i].SpaceId == SpaceId)
            {
                _walls[i].IsDie = true;
                if (_walls[i].UnitObj != null)
                {
                     WelvaBex.Managers.ObjectBool.ObjPoolUtil.DeSpawn(_walls[i].UnitObj);
                }
            }
        }
    }

    /* 获取SpaceInfo自己所刷新出来的WallInfo，通过 SpaceInfo返回组的 Walls来获取  */
    public void GetWalls()
    {
        //返回组
        if (GroupMgrs != null && GroupMgrs.Count > 0)
        {
            GroupMgr[] groups = GroupMgrs.Values.ToArray();
            if (groups == null)
            {
                return;
            }
            for (int j = 0; j < groups.Length; j++)
            {
                if (groups[j].Walls.Count > 0)
                {
                    // Walls are appended without a duplicate check; CheckOver's latch keeps this
                    // from running more than once.
                    foreach(var item in groups[j].Walls.Values)
                    {
                        _walls.Add(item);
                    }
                }
            }              
        }
    }

    /// <summary>
    /// 阶段是否完成
    /// </summary>
    /// <value><c>true</c> if space over; otherwise, <c>false</c>.</value>
    public bool SpaceOver
    {
        get
        {
            return CheckOver();
        }
    }

    void Init()
    {
        _spaceId = 0;
        _groupIds = new List<int>();
        _spaceData = new SpawnSpaceData();
        _groupMgrs = new Dictionary<int, GroupMgr>();
        _walls = new List<UnitInfo1>();
        _gpIndex = 0;
        _spaceOver = false;
    }

    /// <summary>
    /// 读取配置的阶段数据
    /// </summary>
    void SetSpaceDate()
    {
        // This keeps a reference to the config's own list rather than a copy.
        _groupIds = _spaceData.groupIds;
        for (int i = 0; i < _groupIds.Count; i++)
        {
            int gId = _groupIds[i];
            SpawnGroupData groupData = SpawnDataSystem.Instance.GetGroupData(gId);
            GroupMgr groupMgr = new GroupMgr(groupData);
            // A GroupMgr is built for every entry, but a duplicate id keeps only the first one.
            if (!_groupMgrs.ContainsKey(gId))
            {
                _groupMgrs.Add(gId, groupMgr);
            }
        }
    }

    /// <summary>
    /// 判断阶段是否完成，   阶段持有的每个小组是否完成
    /// </summary>
    /// <returns><c>true</c>, if over was checked, <c>false</c> otherwise.</returns>
    bool CheckOver()
    {
        // A phase with no groups never counts as finished.
        if(_groupIds == null || _groupIds.Count == 0)
        {
            return false;
        }

        int groupOverCount = 0;
        int groupCount = _groupIds.Count;

        for (int i = 0; i < groupCount; i++)
        {
            GroupMgr groupMgr = GetGroupMgr(_groupIds[i]);
            if (groupMgr.CheckGroupOver())
            {
                groupOverCount += 1;
            }
        }

        // Walls are gathered only when all groups are over, and before they are cleared, because
        // CleanWalls works only on the collected _walls list.
        if (!_spaceOver && groupOverCount == groupCount)
        {
            _spaceOver = true;
            GetWalls();
            CleanWalls();
        }
        return _spaceOver;
    }
}
