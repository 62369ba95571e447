/// <summary>
/// 单位当前能力状态
/// </summary>
public class UnitState
{
    /// <summary>
    /// All flags start false, so a new UnitState permits nothing.
    /// </summary>
    public bool CanWound;
    public bool CanAttack;
    public bool CanSkill;
    public bool CanMove;
    public bool CanItem;
    public bool IsDead;
    public bool OnSkill;
}
