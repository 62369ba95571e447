/*
 * Base for one animation state of an AnimatedObject, driven by StateMachine through Enter, Execute
 * and Exit. SubStateData groups one instance per role, so callers such as Character can switch
 * states by field. The owner-only constructor caches the owner's Spine controller. The name
 * constructor stores the animation name instead and leaves skeletonAnimationCtl null.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

public abstract class SubState
{
    protected SubState(AnimatedObject owner) {
        Owner = owner;
        skeletonAnimationCtl = owner.skeletonAnimationCtl;
    }

    protected SubState(AnimatedObject owner,string animationName)
    {
        Owner = owner;
        AnimtionName = animationName;
    }
    

    public string AnimtionName;
    protected SkeletonAnimation skeletonAnimationCtl;
    public bool CanTransformSelf { get; protected set; }
    protected AnimatedObject Owner { get; private set; }
    public bool canBreak;

    public bool canForcedInto;
    public void ChangeOwner(AnimatedObject owner)
    {
        if (owner != null)
        {
            Owner = owner;
        }
    }
    public virtual void ReEnter(){}
    public virtual bool CheckState()
    {
        return true;
    }
    public virtual void Enter(){}
    public virtual void Execute(){}
    public virtual void Exit(){}
}

public sealed class SubStateData
{
    public SubState RunState;
    public SubState IdleState;
    public SubState DeadState;
    public SubState AttackStates;
    public SubState OnDamageStates;
    public SubState ElectricStates;
    public SubState WinStates;
}
