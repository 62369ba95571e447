/// <summary>
/// BUFF编号（与服务器BuffID一致，从BuffIdBegin起按位排列）
/// </summary>
public enum BuffType
{
    /// <summary>
    /// Later members count up from here by one, so Freeze is BuffIdBegin + 2 and PowerRune is
    /// BuffIdBegin + 21; inserting a member shifts every later value.
    /// </summary>
    Fly = (int)Cafe.Model.BuffID.BuffIdBegin,
    Fly2,
    Freeze,
    Freeze2,
    Stun,
    Stun2,
    Unmovable,
    Slow,
    Speedup,
    SpeedupRune,
    Drunk,
    Pass,
    Pass2,
    Conceal,
    Conceal2,
    Invisible,
    Alarm,
    CdRune,
    Flash,
    Semiflash,
    Silence,
    PowerRune,
}

public enum BuffTag
{
    None,
    Step,   //影响移动的BUFF
}
