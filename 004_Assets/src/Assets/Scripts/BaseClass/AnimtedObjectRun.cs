/*
 * Sub-state that stores a run direction and overrides Enter, Execute and Exit with empty bodies.
 */
using UnityEngine;


public class AnimtedObjectRun : SubState
{
    public Vector3 RunDir;

    public AnimtedObjectRun(AnimatedObject target) : base(target)
    {
    }

    public override void Execute()
    {
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }
}
