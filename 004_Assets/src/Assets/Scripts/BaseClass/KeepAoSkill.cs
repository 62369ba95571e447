/// <summary>
/// 循环技能.如龙息,岩浆爆
/// </summary>
public class KeepAoSkill : AoSkill
{
    public KeepAoSkill(AnimatedObject owner, AnimationInfo info)
        : base(owner, info)
    {
        LoadAttackState(info);
    }

    public KeepAoSkill(AnimatedObject owner, int hash)
        : base(owner, hash)
    {
    }

    private bool isCheck = false;

    /// <summary>
    /// The owner is flagged as skilling, new skills are blocked and the animator loops; isCheck
    /// stays false so Execute skips the base logic until StopLoop.
    /// </summary>
    public override void Enter()
    {
        Owner.StateInfo.OnSkill = true;
        Owner.StateInfo.CanSkill = false;
        Owner.AnimatorCom.SetLoopParam(true);
        isCheck = false;
        base.Enter();
    }

    /// <summary>
    /// Restarts looping without touching StateInfo or calling base.Enter.
    /// </summary>
    public override void ReEnter(){
        Owner.AnimatorCom.SetLoopParam(true);
        isCheck = false;
    }

    public void StopLoop(){
        Owner.AnimatorCom.SetLoopParam(false);
        isCheck = true;
        // Rewinds the animation so the closing part plays from its start.
        Owner.AnimatorCom.NormalizedTime = 0;
    }

    public override void Exit()
    {
        base.Exit();
        StopLoop();
        Owner.StateInfo.OnSkill = false;
        Owner.StateInfo.CanSkill = true;
    }


    public override void Execute()
    {
        if(isCheck)
        {
            base.Execute();
        }
    }
}
