/*
 * Steers the attached AnimatedObject toward its TargetPoint on every Update, ignoring z. It calls
 * Run while the gap is larger than one frame's travel (MoveSpeed * deltaTime) and OverRun once the
 * target is within it.
 */
using UnityEngine;

/// <summary>
/// 远程单位控制：向服务器同步的目标点移动
/// </summary>
public class RemoteController : SuperController
{
    private AnimatedObject _owner;

    void Awake()
    {
        _owner = GetComponent<AnimatedObject>();
    }

    void Update()
    {
        Execute();
    }

    public override void Execute()
    {
        if (_owner == null || _owner.StateMachine == null)
        {
            return;
        }
        var dir = _owner.TargetPoint - _owner.transform.position;
        dir.z = 0;
        if (dir.magnitude > _owner.MoveSpeed * Time.deltaTime)
        {
            _owner.Run(dir);
        }
        else
        {
            _owner.OverRun();
        }
    }
}
