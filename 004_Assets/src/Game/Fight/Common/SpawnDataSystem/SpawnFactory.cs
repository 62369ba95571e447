/*
 * Singleton that turns spawn requests into scene units and wraps each result in a UnitInfo with
 * prototype id, instance id and GameObject. SpawnWall creates a bare GameObject placed on the
 * terrain with a turn about its y axis. SpawnMonster builds an Npc model and a GameNPC, gets its
 * entity from UnitFactroy and attaches it. Instance ids come from NewInstanceId, which draws on
 * the SpawnNpcIndex counter in SpawnNpcSystem.
 */
using Cafe.Model;
using Cafe.View;
using Cafe.Unit;
using Cafe;
using WelvaBex;
using UtilityTools;
using WelvaBex.Managers;
using UnityEngine;

public class SpawnFactory : Singleton<SpawnFactory>
{
    public void Init()
    {

    }

    public void SpawnRole(){

    }

    //生成可收集的物体
    public UnitInfo SpawnClickable(int id, float posX, float posY, float rot,int insId = -1)
    {
        return null;
    }

    //生成墙体
    public UnitInfo SpawnWall(int id, float posX, float posY, float rot,int insId = -1)
    {
        UnitInfo unitInfo = new UnitInfo();
        unitInfo.ProtoId = id;
        unitInfo.InstanceId = NewInstanceId(insId);
        unitInfo.UnitObj = new GameObject("Wall" + unitInfo.InstanceId);
        // The position comes from UtilityTool.CheckTerrainPos using the 2D x and y. rot then turns
        // the object about its y axis, in degrees.
        unitInfo.UnitObj.transform.position = UtilityTool.CheckTerrainPos(posX, posY);
        unitInfo.UnitObj.transform.Rotate(new Vector3(0, rot, 0));
        return unitInfo;
    }

    //生成怪物
    public UnitInfo SpawnMonster(int id, float posX, float posY, float rot,int insId = -1)
    {
        Npc npc = new Npc();
        npc.Id = (UnitID)NewInstanceId(insId);
        npc.ProtoId = (NpcPrototype.ID)id;
        GameNPC gameNpc = new GameNPC(npc);
        gameNpc.SetPos(posX, posY);
        // rot is cast to uint for the yaw, so fractional degrees are dropped.
        gameNpc.SetYaw((uint)rot);
        Entity entity = UnitFactroy.Instance.SpawnNpc(gameNpc);
        gameNpc.AttachEntity(entity);

        UnitInfo unitInfo = new UnitInfo();
        unitInfo.ProtoId = id;
        unitInfo.InstanceId = (int)npc.Id;
        unitInfo.UnitObj = entity.gameObject;
        return unitInfo;
    }

    //本地生成的单位用负的实例ID, 不与服务器的单位重号
    int NewInstanceId(int insId)
    {
        // A caller-given id of 0 or more is kept as is. Otherwise the shared counter is
        // pre-incremented and negated: a counter of 0 gives -1 and becomes 1, and the next call
        // gives -2. SpawnNpcSystem.CreateInstance must have run first.
        return insId >= 0 ? insId : -(++SpawnNpcSystem.Instance.SpawnNpcIndex);
    }

    //生成Trigger
    public void SpawnTrigger()
    {

    }

    //生成掉落物
    public UnitInfo SpawnDropItem(int id, float posX, float posY, float rot,int insId = -1)
    {
        UnitInfo unitInfo = new UnitInfo();
        return unitInfo;
    }

    //生成NPC
    public UnitInfo SpawnNpc(int id, float posX, float posY, float rot,int insId = -1)
    {
        UnitInfo unitInfo = new UnitInfo();
        return unitInfo;
    }
}
