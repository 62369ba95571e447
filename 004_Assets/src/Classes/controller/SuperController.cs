/*
 * Unit controller base; its begin, execute and end hooks do nothing.
 */
using UnityEngine;

/// <summary>
/// 单位控制器基类
/// </summary>
public abstract class SuperController : MonoBehaviour
{
    public virtual void BeginCtrl() { }

    public virtual void Execute() { }

    public virtual void EndCtrl() { }
}
