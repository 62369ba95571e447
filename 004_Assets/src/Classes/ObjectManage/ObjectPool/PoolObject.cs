using UnityEngine;

/// <summary>
/// 可放入ObjectPool的对象
/// </summary>
public abstract class PoolObject : MonoBehaviour
{
    /// <summary>
    /// 创建后入池前调用
    /// </summary>
    public virtual void Init() { }

    /// <summary>
    /// 出池使用前调用
    /// </summary>
    public virtual void BeforeUse() { }
}
