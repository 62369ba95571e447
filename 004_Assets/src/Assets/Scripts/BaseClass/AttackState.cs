/*
 * Base for attack-like sub-states. Enter plays the named Spine clip once and records its length,
 * and Execute adds elapsed time to a timer each tick. Two effect slots hold delayed effects, which
 * AddEffect fills.
 */
using UnityEngine;
using WelvaBex.Managers.Res;
using Cafe.Core.Scheduler;
using Cafe;
using Spine.Unity;

public class AttackState : SubState
{
    protected delegate void HitCallBack();

    public Entity _target;

    public float AnimationLength { get; private set; }    //动画长度

    protected AttackState.HitCallBack OnHit;

    protected ActionTask[] EffectTask;
    protected float AnimationTimer;

    public AttackState(AnimatedObject owner)
        : base(owner)
    {
        EffectTask = new ActionTask[2];
    }

    public override void Enter()
    {
        base.Enter();
        AnimationTimer = 0;
        // Track 0 with loop off, so the clip plays once; getAnimTime supplies the length the timer
        // is checked against.
        this.skeletonAnimationCtl.state.SetAnimation(0, AnimtionName,false);
        AnimationLength = skeletonAnimationCtl.getAnimTime(AnimtionName);
    }

    public void HandleTask(float normalizeTime)
    {
        for(int i = 0; i < EffectTask.Length;i++){
        }
    }

    public override void Execute()
    {
        // Once the timer passes the clip length, the owner is forced to idle whatever canBreak
        // says; before that, ExitCheck may request a soft idle.
        if (AnimationTimer > AnimationLength)
        {
            Owner.IdleNow();
            return;
        }

        AnimationTimer += Time.deltaTime;
        HandleTask(Owner.AnimatorCom.NormalizedTime);
        ExitCheck();
    }

    /// <summary>
    /// 攻击步骤操作。
    /// </summary>
    public virtual void ExitCheck()
    {
        //如果动画播放超时，直接进入idle
        if (AnimationTimer > AnimationLength || Owner.AnimatorCom.CheckTime(1f))
        {
            Owner.Idle();
        }
    }

    public override void Exit()
    {
    }

    public void AddEffect(SkillEffect effect)
    {
        if (effect == null) return;

        // An effect goes into the first existing task that has no effect yet; if neither slot
        // qualifies, it is dropped.
        if(EffectTask[0] != null && !EffectTask[0].Effect)
        {
            EffectTask[0].Effect = effect;
            return;
        }

        if(EffectTask[1] != null && !EffectTask[1].Effect)
        {
            EffectTask[1].Effect = effect;
            return;
        }  
    }

    protected void LoadAttackState(AnimationInfo actionInfo)
    {
    }
}
