/// <summary>
/// 攻击动作配置
/// </summary>
public class AnimationInfo
{
}
