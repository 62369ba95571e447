using System;

/// <summary>
/// 延时任务：DelayTime秒后执行Context
/// </summary>
public class DelayTask
{
    public float DelayTime;
    public Action Context;
    public float Timer;
}

/// <summary>
/// 攻击动作中按时间点播放的特效
/// </summary>
public class ActionTask : DelayTask
{
    public SkillEffect Effect;
}
