/*
 * Result record returned by SpawnFactory: prototype id, instance id and the created GameObject,
 * empty by default.
 */
using UnityEngine;

public class UnitInfo
{
    public int ProtoId;//原型ID
    public int InstanceId;//实例ID
    public GameObject UnitObj;

    public UnitInfo()
    {
        ProtoId = 0;
        InstanceId = 0;
        UnitObj = null;
    }
}
