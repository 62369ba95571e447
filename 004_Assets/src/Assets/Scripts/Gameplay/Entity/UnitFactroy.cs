/*
 * Creates the presentation entity for a game unit. CreateInstance makes one shared factory and
 * registers it with GameEntityFactory. SpawnEntity then sends NPCs to SpawnNpc, which picks by
 * category, and players to SpawnRole, which checks for the local player. It returns null for any
 * unit that is neither.
 */
using Cafe;
using Cafe.Model;

/// <summary>
/// 单位工厂：为进入视野的GameUnit创建表现实体
/// </summary>
public class UnitFactroy : IGameEntityFactory
{
    public static UnitFactroy Instance { get; private set; }

    /// <summary>
    /// 创建工厂并注册到GameEntityFactory
    /// </summary>
    public static UnitFactroy CreateInstance()
    {
        // Later calls return the existing instance without registering it a second time.
        if (Instance == null)
        {
            Instance = new UnitFactroy();
            Cafe.Core.SafeSingleton<GameEntityFactory>.Current.AddFactory(Instance);
        }
        return Instance;
    }

    public IGameEntity SpawnEntity(GameUnit unit)
    {
        var npc = unit as GameNPC;
        if (npc != null)
        {
            return SpawnNpc(npc);
        }
        var player = unit as GamePlayer;
        if (player != null)
        {
            return SpawnRole(player);
        }
        return null;
    }

    public Entity SpawnRole(GamePlayer gamePlayer)
    {
        // Only the LocalPlayer gets a Player entity; every other player becomes a NormalCharacter.
        if (gamePlayer is LocalPlayer)
        {
            return Player.CreateInstance(gamePlayer.UnitId);
        }
        return NormalCharacter.CreateInstance(gamePlayer.UnitId);
    }

    public Entity SpawnNpc(GameNPC gameNpc)
    {
        switch (gameNpc.Cate)
        {
            case UnitCategory.Trap:
                return Trap.CreateInstance(gameNpc.UnitId);
            case UnitCategory.Pickup:
                return TouchNpc.CreateInstance(gameNpc.UnitId);
            case UnitCategory.SpineNpc:
                return AnimatedNpc.CreateInstance(gameNpc.UnitId);
            case UnitCategory.alertNpc:
                return AlertNpc.CreateInstance(gameNpc.UnitId);
            case UnitCategory.RechargePoint:
                return RechargeNpc.CreateInstance(gameNpc.UnitId);
            // Any category not listed above, including unknown values, falls back to
            // NpcController.
            default:
                return NpcController.CreateInstance(gameNpc.UnitId);
        }
    }
}
