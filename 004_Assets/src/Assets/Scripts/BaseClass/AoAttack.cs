/*
 * Attack state that plays its clip faster when attacks come closer together. It sets the animator
 * speed on Enter and restores 1 on Exit, and each hit first calls the owner's BeforeHit.
 */
using UnityEngine;

public class AoAttack : AttackState
{
    public float startIndex;

    public float AnimationSpeed { get; private set; }

    public void SetAnimationSpeed(float attackInterval)
    {
        // Clip length over interval, clamped to 1..5. Example: a 1.5 s clip with a 0.5 s interval
        // gives 3. AnimationLength is set only in Enter, so before the first Enter this yields 1.
        AnimationSpeed = Mathf.Clamp(AnimationLength / attackInterval, 1f, 5f);
    }

    public float getAnimTime()
    {
        // Delay of the first effect task, or 0.3 when that task is absent.
        if(EffectTask != null && EffectTask.Length > 0 && EffectTask[0] != null){
            return EffectTask[0].DelayTime;
        }
        return 0.3f;
    }

    public AoAttack(AnimatedObject owner, AnimationInfo info)
        : base(owner)
    {
        AnimationSpeed = 1;
        OnHit += Owner.BeforeHit;

        LoadAttackState(info);
    }

    public override void Enter()
    {
        Owner.AnimatorCom.SetAcSpeed(AnimationSpeed);
        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
        Owner.AnimatorCom.SetAcSpeed(1.0f);
    }

    public void stop(){
    }
}
