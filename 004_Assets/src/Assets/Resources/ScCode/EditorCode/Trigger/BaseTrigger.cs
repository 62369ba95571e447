using System;

/*
 * 触发器
 * 刷怪触发器
 */

/// <summary>
/// 触发器行为类
/// </summary>
public class BaseTrigger
{
    //触发器类型
    public string triggerType;

    //进入
    public bool entryState;
    //在触发器内的状态
    public bool insideState;

    // 是否触发
    public bool IsTriggerState;

    public string Action;

    public BaseTrigger()
    {
        triggerType = "CollisionTrigger";
        entryState = false;
        insideState = false;
        IsTriggerState = false;
    }
}
