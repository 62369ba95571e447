/*
 * Manages one spawn group. It resolves the group's area ids to area records, sorts them into
 * monster and wall lists by NPC category, spawns them through SpawnFactory and tracks the results.
 * The constructor does the sorting at once, so SpawnDataSystem must already hold the level's
 * areas. SpawnGroup then records the space id and spawns monsters before walls. Each spawned unit
 * is stored both here and in SpawnNpcSystem's Monsters or Walls as the same UnitInfo1 object, so
 * an IsDie flag set through either dictionary is what CheckOver, CheckGroupOver and GetLastMonster
 * read.
 */
using Cafe;
using Cafe.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GroupMgr
{
    private int _spaceId;
    private int _groupId;
    private SpawnGroupData _groupData;

    private List<int> _areaIds;
    private List<SpawnAreaData> _areaDatas;
    /// <summary>
    /// These lists hold area records, not ids, split by the NPC category of each area.
    /// </summary>
    private List<SpawnAreaData> _monsterIds;
    private List<SpawnAreaData> _wallIds;
    private Dictionary<int, UnitInfo1> _monsters;
    private Dictionary<int, UnitInfo1> _walls;

    public GroupMgr(SpawnGroupData groupData)
    {
        // Init must run first so the lists exist before SetGroupData fills them. _spaceId stays 0
        // until SpawnGroup is called.
        Init();
        _groupData = groupData;
        _groupId = _groupData.groupId;
        SetGroupData();
    }

    /// <summary>
    /// 所属阶段id
    /// </summary>
    public int SpaceId
    {
        get { return _spaceId; }
    }

    /// <summary>
    /// 自己的返回组Id
    /// </summary>
    public int GroupId
    {
        get { return _groupId; }
    }

    /// <summary>
    /// 自己创建的墙 便于清楚
    /// </summary>
    public Dictionary<int, UnitInfo1> Walls
    {
        get { return _walls; }
    }

    /// <summary>
    /// 生成怪物 NPC
    /// </summary>
    public void SpawnGroup(int spaceId)
    {
        // The space id must be set before spawning, because each UnitInfo1 copies it.
        _spaceId = spaceId;
        SpawnMonster();
        SpawnWall();
    }

    /// <summary>
    /// 判断一只怪物是否已经死亡 通过实例Id来判断
    /// </summary>
    /// <returns><c>true</c>, if over was checked, <c>false</c> otherwise.</returns>
    public  bool CheckOver(int insId)
    {
        // An instance id that this group does not track counts as not dead.
        if (_monsters.ContainsKey(insId) && _monsters[insId].IsDie)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断小组全部怪物是否死亡
    /// </summary>
    /// <returns><c>true</c>, if group over was checked, <c>false</c> otherwise.</returns>
    public bool CheckGroupOver()
    {
        // A group with no tracked monsters, for example one that spawned only walls, is never
        // reported as over.
        if(_monsters == null || _monsters.Count == 0)
        {
            return false;
        }

        int monstersCount = _monsters.Count;
        int monstersDead = 0;
        int[] insIds = _monsters.Keys.ToArray();

        for (int i = 0; i < monstersCount; i++)
        {
            if (CheckOver(insIds[i]))
            {
                monstersDead++;
            }
        }
        // For example, 3 monsters with 3 dead gives true, while 3 monsters with 2 dead gives
        // false.
        if (monstersDead == monstersCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 当存活怪物为1的时候获取这只怪的实例Id
    /// </summary>
    /// <returns>The last monster.</returns>
    public int GetLastMonster()
    {
        if (_monsters == null || _monsters.Count == 0)
        {
            return -1;
        }
        int[] ids = _monsters.Keys.ToArray();
        int deathCount = 0;
        for (int i = 0; i < ids.Length; i++)
        {
            if (_monsters[ids[i]].IsDie)
            {
                deathCount += 1;
            }
        }

        // Returns -1 when there are no monsters or when the living count is not exactly one. For
        // example, ids 7, 8 and 9 with 7 and 9 dead leave one alive, so 8 is returned; with none
        // dead the result is -1.
        if (_monsters.Count - deathCount == 1)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (!_monsters[ids[i]].IsDie)
                {
                    return ids[i];
                }
            }
        }
        return -1;
    }

    void Init()
    {
        _spaceId = 0;
        _groupId = 0;
        _groupData = new SpawnGroupData();

        _areaIds = new List<int>();
        _areaDatas = new List<SpawnAreaData>();
        _monsterIds = new List<SpawnAreaData>();
        _wallIds = new List<SpawnAreaData>();
        _monsters = new Dictionary<int, UnitInfo1>();
        _walls = new Dictionary<int, UnitInfo1>();
    }

    void SetGroupData()
    {
        // The group's id list is taken by reference, not copied.
        _areaIds = _groupData.areaIds;
        for (int i = 0; i < _areaIds.Count; i++)
        {
            SpawnAreaData areaData = SpawnDataSystem.Instance.GetAreaData(_areaIds[i]);
            if (areaData == null)
            {
                // A missing area ends the whole loop, so the areas after it in the list are
                // neither sorted nor spawned.
                return;
            }
            _areaDatas.Add(areaData);

            //npc数据
            int npcId = areaData.npcData.npcId;
            NpcPrototype npcPro = NpcSystem.Current.GetNpcProto((NpcPrototype.ID)npcId);

            // Only the MONSTER and WALL categories are kept. Areas of any other category are never
            // spawned by this group.
            switch ((NpcBase.ID)npcPro.Category)
            {
                case NpcBase.ID.MONSTER:
                    _monsterIds.Add(areaData);
                    break;
                case NpcBase.ID.WALL:
                    _wallIds.Add(areaData);
                    break;
                default:
                    break;
            }
        }
    }

    void SpawnMonster()
    {
        if (_monsterIds == null || _monsterIds.Count == 0)
        {
            return;
        }
        for (int i = 0; i < _monsterIds.Count; i++)
        {
            //带刷新区域数据
            SpawnAreaData areaData = _monsterIds[i];

            //npc原型数据
            int npcId = areaData.npcData.npcId;
            NpcPrototype npcPro = NpcSystem.Current.GetNpcProto((NpcPrototype.ID)npcId);

            Vector3 basePos = new Vector3(areaData.areaPos.x, 100, areaData.areaPos.y);
            basePos = LevelTools.Instance.GetLayerPos(basePos, (int)EnumLayer.GROUND);  

            // SpawnFactory spawns at the raw area x and y with the NPC's rotation. A null result
            // is skipped.
            UnitInfo spwanUnit = SpawnFactory.Current.SpawnMonster(npcId, areaData.areaPos.x, areaData.areaPos.y, areaData.npcData.npcRot);
            if (spwanUnit == null)
            {
                continue;
            }

            UnitInfo1 unitInfo = new UnitInfo1();
            unitInfo.GroupId = _groupId;
            unitInfo.SpaceId = _spaceId;
            unitInfo.ProtoId = npcId;
            unitInfo.InstanceId = spwanUnit.InstanceId;
            unitInfo.UnitObj = spwanUnit.UnitObj;

            // The same record goes into the group's dictionary and the shared one. On a repeated
            // instance id, each dictionary keeps its first entry.
            if (!_monsters.ContainsKey(unitInfo.InstanceId))
            {
                _monsters.Add(unitInfo.InstanceId, unitInfo);
            }
            if (!SpawnNpcSystem.Instance.Monsters.ContainsKey(unitInfo.InstanceId))
            {
                SpawnNpcSystem.Instance.Monsters.Add(unitInfo.InstanceId, unitInfo);
            }
        }
    }

    void SpawnWall()
    {
        if (_wallIds == null || _wallIds.Count == 0)
        {
            return;
        }
        for (int i = 0; i < _wallIds.Count; i++)
        {
            //带刷新区域数据
            SpawnAreaData areaData = _wallIds[i];

            //npc原型数据
            int npcId = areaData.npcData.npcId;
            NpcPrototype npcPro = NpcSystem.Current.GetNpcProto((NpcPrototype.ID)npcId);

            Vector3 basePos = new Vector3(areaData.areaPos.x, 100, areaData.areaPos.y);
            basePos = LevelTools.Instance.GetLayerPos(basePos, (int)EnumLayer.GROUND);

            UnitInfo spwanUnit = SpawnFactory.Current.SpawnWall(npcId, areaData.areaPos.x, areaData.areaPos.y, areaData.npcData.npcRot);
            if (spwanUnit == null)
            {
                continue;
            }

            UnitInfo1 unitInfo = new UnitInfo1();
            unitInfo.GroupId = _groupId;
            unitInfo.SpaceId = _spaceId;
            unitInfo.ProtoId = npcId;
            unitInfo.InstanceId = spwanUnit.InstanceId;
            unitInfo.UnitObj = spwanUnit.UnitObj;

            //创建的墙加入根节点
            unitInfo.UnitObj.transform.SetParent(SingletonMono<RootMgr>.Current.MonsterRoot);

            // Each wall is placed under RootMgr's MonsterRoot just above. It is then kept both
            // locally and in SpawnNpcSystem.Walls, and the first entry wins on a repeated id.
            if (!_walls.ContainsKey(unitInfo.InstanceId))
            {
                _walls.Add(unitInfo.InstanceId, unitInfo);
            }
            if (!SpawnNpcSystem.Instance.Walls.ContainsKey(unitInfo.InstanceId))
            {
                SpawnNpcSystem.Instance.Walls.Add(unitInfo.InstanceId, unitInfo);
            }
        }
    }
}
