/// <summary>
/// NPC音效类型（对应NpcPrototype的音效字段）
/// </summary>
public enum NpcSound
{
    BirthSound,
    DeathSound,
    AttackSound,
    HitSound,
    IdleSound,
}
