/// <summary>
/// 动画状态名的哈希（Animator.StringToHash）
/// </summary>
public enum AnimatorHash
{
    Idle = 2081823275,
    Idle_Push = -1330017897,
}
