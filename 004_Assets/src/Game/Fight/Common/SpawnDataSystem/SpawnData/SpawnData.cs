/*
 * Plain spawn-layout data: each area is one spawn point with a position, a radius and an NPC.
 * Groups list area ids and spaces list group ids, so the layers refer to each other by id rather
 * than by reference. The three Unit classes add nothing to their bases.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡布怪数据（Resources/LevelEditor/SpawnData/关卡id_Data.xml）
/// </summary>
public class SpawnData
{
    public List<SpawnAreaData> areas = new List<SpawnAreaData>();
    public List<SpawnGroupData> groups = new List<SpawnGroupData>();
    public List<SpawnSpaceData> spaces = new List<SpawnSpaceData>();
}

/// <summary>
/// 区域：一个刷怪点
/// </summary>
public class SpawnAreaData
{
    public int areaId;
    public float areaRadius;
    public SpawnPos areaPos = new SpawnPos();
    public SpawnNpcData npcData = new SpawnNpcData();
}

public class SpawnPos
{
    public float x;
    /// <summary>
    /// DistributionPoint uses this as the world z coordinate.
    /// </summary>
    public float y;
}

public class SpawnNpcData
{
    public int npcId;
    public float npcRot;
}

/// <summary>
/// 小组：一组区域
/// </summary>
public class SpawnGroupData
{
    public int groupId;
    public List<int> areaIds = new List<int>();
}

/// <summary>
/// 阶段：一组小组
/// </summary>
public class SpawnSpaceData
{
    public int spaceId;
    public Cafe.GameEnum.SpawnType spawnType;
    public List<int> groupIds = new List<int>();
}

public class SpawnUnitData : SpawnAreaData { }
public class SpawnUnitGroupData : SpawnGroupData { }
public class SpawnUnitSpaceData : SpawnSpaceData { }
