/*
 * Local enum names mapped onto Cafe unit categories and the terrain layer mask.
 */
using Cafe.Model;

public static class NpcBase
{
    //NPC原型的Category
    public enum ID
    {
        MONSTER = UnitCategory.Minion,
        WALL = UnitCategory.Wall,
    }
}

//射线检测用的层遮罩
public enum EnumLayer
{
    GROUND = Cafe.Common.LayerDefine.TerrainMask,
}
