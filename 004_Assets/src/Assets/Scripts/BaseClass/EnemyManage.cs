/*
 * Process-wide registry of units keyed by UnitID, with distance queries over them. ReloadInstance
 * is the only place the instance is created, so it must run before Instance is used; later calls
 * empty the same registry. Queries read the registered entities' transforms: exact lookup by id,
 * filtering by Iffid, and nearest-first lists kept in ascending order by insertion.
 */
using System.Collections.Generic;
using Cafe;
using UnityEngine;
using Cafe.Model;


public class EnemyManage
{
    readonly Dictionary<UnitID, Entity> _allUnits = new Dictionary<UnitID, Entity>();

    private EnemyManage(){}

    public static EnemyManage Instance
    {
        get; private set;
    }

    
    public static void ReloadInstance()
    {
        if (Instance == null) Instance = new EnemyManage();
        // Units removed by clearing do not get Recovery, unlike units replaced in AppendUnit.
        Instance._allUnits.Clear();
    }
    

    public IEnumerable<Entity> GetAllUnit()
    {
        return _allUnits.Values;
    }

    public void AppendUnit(UnitID unitId, Entity unit)
    {
        // Recovery is called on the unit being replaced before the entry is overwritten.
        Entity oldUnit = _allUnits.ContainsKey(unitId) ? _allUnits[unitId] : null;
        if(oldUnit != null)
        {
            oldUnit.Recovery();
        }
        _allUnits[unitId] = unit;
    }

    public void RemoveUnit(UnitID unitId)
    {
        _allUnits.Remove(unitId);
    }

    public Entity GetUnit(UnitID unitId)
    {
        // Unknown ids return null instead of throwing.
        return _allUnits.ContainsKey(unitId) ? _allUnits[unitId] : null;
    }

    public List<Entity> GetUnitByIffid(int iffid)
    {
        List<Entity> refList = new List<Entity>();
        foreach(KeyValuePair<UnitID, Entity> kv in _allUnits)
        {
            if(kv.Value.Iffid == iffid)
            {
                refList.Add(kv.Value);
            }
        }

        return refList;
    }
    /// <summary>
    /// 计算两个方向是否正对..点乘
    /// point*point
    /// result = 0 means v1 vertical to v2
    /// if you set v1 as character's directive and v2 as vector between character and target
    /// 可以判断目标是否在自己前方
    /// </summary>
    public static float getDot(Vector3 v1,Vector3 v2){

        Vector2 point1 = new Vector2(v1.x,v1.z);
        Vector2 point2 = new Vector2(v2.x,v2.z);

        return Vector2.Dot(point1,point2);
    }

    /// <summary>
    /// 获取某个坐标下最近的单位
    /// </summary>
    public Entity GetNearCollection(Vector3 pos,float distance){
        List<Entity> list = GetUnitByIffid(3);
        Entity wantCollection = null;
        float picDistance = 999;
        foreach(Entity e in list){
            if(e != null)
            {
                float nowDistance = Vector3.Distance(e.transform.position,pos);
                if(nowDistance < picDistance){
                    NpcController collection = e as NpcController;
                    
                }
            }
        }
        return wantCollection;
    }

    public List<Entity> GetNearCollection(Vector3 pos,float distance,int count){
        List<Entity> wantCollection = new List<Entity>();
        List<float> all = new List<float>();
        foreach(var kv in _allUnits)
        {
            // The Vector3 values convert to Vector2, so the distance uses x and y and ignores z,
            // unlike getDot, which uses x and z.
            float nowDistance = Vector2.Distance(kv.Value.transform.position,pos);
            int insertIndex = all.Count;
            // Insertion sort: each unit goes before the first stored distance that is strictly
            // greater, so ties keep registry order. Example: distances 5, 2, 5 end up ordered 2, 5
            // (first), 5 (second).
            for(int i = 0;i < all.Count;i++){
                if(all[i] > nowDistance){
                    insertIndex = i;
                    break;
                }
            }
            wantCollection.Insert(insertIndex,kv.Value);
            all.Insert(insertIndex,nowDistance);
        }
        // Trimming from the end keeps the nearest count units; count 0 gives an empty list.
        while(wantCollection.Count > count){
            wantCollection.RemoveAt(wantCollection.Count - 1);
        }
        return wantCollection;
    }

    public List<Entity> GetNearCollections(Vector3 pos,float range)
    {
        var list = new List<Entity>();
        foreach(var kv in _allUnits)
        {
            float nowDistance = Vector2.Distance(kv.Value.transform.position,pos);
            // The range is divided by 10 before the strict comparison, so a range of 30 keeps
            // units closer than 3 in x/y.
            if(nowDistance < range / 10){
                list.Add(kv.Value);
            }
        }
       return list;
    }

    /// <summary>
    /// Same nearest-first insertion and trimming as above, but over the given list; the input list
    /// is not modified.
    /// </summary>
    public List<Entity> GetNearCollection(Vector3 pos,List<Entity> list,int count){
        List<Entity> wantCollection = new List<Entity>();
        List<float> all = new List<float>();
        foreach(Entity e in list){
            float nowDistance = Vector2.Distance(e.transform.position,pos);
            int insertIndex = all.Count;
            for(int i = 0;i < all.Count;i++){
                if(all[i] > nowDistance){
                    insertIndex = i;
                    break;
                }
            }
            wantCollection.Insert(insertIndex,e);
            all.Insert(insertIndex,nowDistance);
        }
        while(wantCollection.Count > count){
            wantCollection.RemoveAt(wantCollection.Count - 1);
        }
        return wantCollection;
    }
}
