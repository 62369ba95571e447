/*
 * Record for a tracked spawned unit. It adds group id, space id and a death flag to the ids and
 * GameObject, and all of these start at zero, false or null.
 */
using UnityEngine;

public class UnitInfo1
{
    public int ProtoId;//原型ID
    public int GroupId;
    public int SpaceId;
    public int InstanceId;//实例ID
    public bool IsDie;
    public GameObject UnitObj;

    public UnitInfo1()
    {
        ProtoId = 0;
        GroupId = 0;
        SpaceId = 0;
        InstanceId = 0;
        IsDie = false;
        UnitObj = null;
    }
}
