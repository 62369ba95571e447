using Cafe.Model;
using Cafe;
using WelvaBex;
using WelvaBex.Managers;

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
        return null;
    }

    //生成怪物
    public UnitInfo SpawnMonster(int id, float posX, float posY, float rot,int insId = -1)
    {
        UnitInfo unitInfo = new UnitInfo();
        return unitInfo;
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
