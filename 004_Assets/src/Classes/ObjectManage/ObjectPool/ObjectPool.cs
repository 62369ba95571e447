/*
 * Base pool for PoolObject components; a subclass supplies CreateObject. Init must run first,
 * because it creates the stack and pre-builds ObjectCount objects, each initialised, parented
 * under RootNode and deactivated. GetObject pops a stored object or builds a new one when the
 * stack is empty, then runs BeforeUse and activates it. Store pushes an object back with no upper
 * bound, so the stack can grow past ObjectCount.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ObjectPool<T> where T : PoolObject
{
    /// <summary>
    /// 存储对象
    /// </summary>
    private Stack<T> _objectStack;

    /// <summary>
    /// 存放资源的节点
    /// </summary>
    public Transform RootNode;

    /// <summary>
    /// 培养的对象的数量
    /// </summary>
    public int ObjectCount;

    /// <summary>
    /// 培养对象实例
    /// </summary>
    protected abstract T CreateObject();

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {
        // 初始化
        _objectStack = new Stack<T>(ObjectCount);
        // With ObjectCount at zero the stack starts empty and every object is created on demand.
        for (int i = 0; i < ObjectCount; i++)
        {
            var t = CreateObject();
            InitAction(t);
            _objectStack.Push(t);
        }
    }

    /// <summary>
    /// 获取对象
    /// </summary>
    /// <returns></returns>
    public virtual T GetObject()
    {
        if (_objectStack.Count > 0)
        {
            var t = _objectStack.Pop();
            Reset(t);
            return t;
        }

        // 创建极限后继续创建
        var instance = CreateObject();
        // Extra objects get the same setup as pre-built ones, so they are parented under RootNode
        // too.
        InitAction(instance);
        Reset(instance);
        return instance;
    }

    /// <summary>
    /// 储存对象
    /// </summary>
    public void Store(T obj)
    {
        // Nothing checks for duplicates: storing one object twice lets two later GetObject calls
        // return the same instance.
        _objectStack.Push(obj);
        obj.gameObject.SetActive(false);
    }

    private void InitAction(T t)
    {
        t.Init();
        t.transform.SetParent(RootNode);
        t.gameObject.SetActive(false);
    }

    private void Reset(T t)
    {
        // BeforeUse runs while the object is still inactive; it is activated only afterwards.
        t.BeforeUse();
        t.gameObject.SetActive(true);
    }
}
