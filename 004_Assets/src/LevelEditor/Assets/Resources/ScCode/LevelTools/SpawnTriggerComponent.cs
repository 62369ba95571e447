/*
 * Plain data types describing when a group should spawn. GroupTriggerSpawn carries the fields
 * shared by every kind, each subclass adds the fields for one kind of condition, and
 * TriggerSpawnData keeps a separate list for each kind. SpawnTriggerData is a separate wrapper
 * holding a list of SpawnTrigger objects. All lists start empty, numbers start at zero and scales
 * start at one.
 */
using UnityEngine;
using Cafe;
using System.Collections.Generic;

/// <summary>
/// Wrapper around a list of SpawnTrigger. TriggerDataController keeps one instance, appends to it,
/// and saves and loads objects of this type.
/// </summary>
public class SpawnTriggerData
{
    public List<SpawnTrigger> Triggers;

    public SpawnTriggerData()
    {
        Triggers = new List<SpawnTrigger>();
    }
}

/// <summary>
/// Base for every spawn condition, holding TriggerId, GroupId and TriggerType.
/// </summary>
public class GroupTriggerSpawn
{
    public int TriggerId;
    public int GroupId;
    public SpawnTriggerType TriggerType;

    public GroupTriggerSpawn()
    {
        TriggerId = 0;
        GroupId = 0;
        // No subclass here changes this value. Every kind, including the timed and death-based
        // ones, therefore reports TOUCH unless the field is set after construction.
        TriggerType = SpawnTriggerType.TOUCH;
    }
}

/// <summary>
/// Condition with a position, rotation and scale in the level. Scale defaults to one.
/// </summary>
public class TouchTriggerSpawn : GroupTriggerSpawn
{
    public Vector3 Pos;
    public Vector3 Rot;
    public Vector3 Scl;

    public TouchTriggerSpawn()
    {
        Pos = Vector3.zero;
        Rot = Vector3.zero;
        Scl = Vector3.one;
    }
}

/// <summary>
/// Refers to another group through DieGroupId.
/// </summary>
public class GroupDieTriggerSpawn : GroupTriggerSpawn
{
    public int DieGroupId;

    public GroupDieTriggerSpawn()
    {
        DieGroupId = 0;
    }
}

public class EnterSceneTriggerSpawn : GroupTriggerSpawn
{
    public string SceneName;

    public EnterSceneTriggerSpawn()
    {
        SceneName = string.Empty;
    }
}

public class PropEventTriggerSpawn : GroupTriggerSpawn
{
    public int PropId;

    public PropEventTriggerSpawn()
    {
        PropId = 0;
    }
}

/// <summary>
/// Pairs a watched group id with an integer DeltaTime. The other timed kinds below follow the same
/// shape with a group, unit or player reference.
/// </summary>
public class GroupDieTimeTriggerSpawn : GroupTriggerSpawn
{
    public int DieGroupId;
    public int DeltaTime;

    public GroupDieTimeTriggerSpawn()  
    {
        DieGroupId = 0;
        DeltaTime = 0;
    }
}

public class GroupSpawnTimeTriggerSpawn : GroupTriggerSpawn
{
    public int SpawnGroupId;
    public int DeltaTime;

    public GroupSpawnTimeTriggerSpawn()
    {
        SpawnGroupId = 0;
        DeltaTime = 0;
    }

}

public class UnitDieTimeTriggerSpawn : GroupTriggerSpawn
{
    public int DieUnitId;
    public int DeltaTime;

    public UnitDieTimeTriggerSpawn()
    {
        DieUnitId = 0;
        DeltaTime = 0;
    }
}

public class UnitSpawnTimeTriggerSpawn : GroupTriggerSpawn
{
    public int SpawnUnitId;

    public int DeltaTime;

    public UnitSpawnTimeTriggerSpawn()
    {
        SpawnUnitId = 0;
        DeltaTime = 0;
    }
}

public class PlayerSpawnTimeTriggerSpawn : GroupTriggerSpawn
{
    public int DeltaTime;

    public PlayerSpawnTimeTriggerSpawn()
    {
        DeltaTime = 0;
    }

}

/// <summary>
/// This kind and DelayTimeTriggerSpawn each hold a single integer and no reference to another group
/// or unit.
/// </summary>
public class IntervalTimeTriggerSpawn : GroupTriggerSpawn
{
    public int IntervalTime;

    public IntervalTimeTriggerSpawn()
    {
        IntervalTime = 0;
    }
}

public class DelayTimeTriggerSpawn : GroupTriggerSpawn
{
    public int DelayTime;

    public DelayTimeTriggerSpawn()
    {
        DelayTime = 0;
    }
}

/// <summary>
/// Sorts conditions by kind into eleven lists. Because TriggerType is not set per kind, the list a
/// condition sits in, along with its runtime type, is what tells its kind apart.
/// </summary>
public class TriggerSpawnData
{
    public List<TouchTriggerSpawn> Touchs;                      //触碰到指定点，触发刷怪
    public List<GroupDieTriggerSpawn> GroupDies;              //怪群死亡，触发刷怪
    public List<EnterSceneTriggerSpawn> EnterScenes;        //进入场景，触发刷怪
    public List<PropEventTriggerSpawn> PropEvents;           //破坏道具，触发刷怪
    public List<GroupDieTimeTriggerSpawn> GroupDieTimes;      //怪群死亡，延迟刷怪
    public List<GroupSpawnTimeTriggerSpawn> GroupSpawnTimes;      //怪群出生，延迟刷怪
    public List<UnitDieTimeTriggerSpawn> UnitDieTimes;        //单位死亡，延迟刷怪
    public List<UnitSpawnTimeTriggerSpawn> UnitSpawnTimes;        //单位出生，延迟刷怪
    public List<PlayerSpawnTimeTriggerSpawn> PlayerSpawnTimes;    //主角出生，延迟刷怪
    public List<IntervalTimeTriggerSpawn> IntervalTimes;      //间隔一定时间，刷怪
    public List<DelayTimeTriggerSpawn> DelayTimes;            //延迟一段时间

    /// <summary>
    /// Every list is created here, so none is null after construction.
    /// </summary>
    public TriggerSpawnData()
    {
        Touchs = new List<TouchTriggerSpawn>();
        GroupDies = new List<GroupDieTriggerSpawn>();
        EnterScenes = new List<EnterSceneTriggerSpawn>();
        PropEvents = new List<PropEventTriggerSpawn>();

        GroupDieTimes = new List<GroupDieTimeTriggerSpawn>();
        GroupSpawnTimes = new List<GroupSpawnTimeTriggerSpawn>();
        UnitDieTimes = new List<UnitDieTimeTriggerSpawn>();
        UnitSpawnTimes = new List<UnitSpawnTimeTriggerSpawn>();
        PlayerSpawnTimes = new List<PlayerSpawnTimeTriggerSpawn>();
        IntervalTimes = new List<IntervalTimeTriggerSpawn>();
        DelayTimes = new List<DelayTimeTriggerSpawn>();
    }
}
