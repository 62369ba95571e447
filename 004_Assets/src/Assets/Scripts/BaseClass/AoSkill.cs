/// <summary>
/// Attack state for skills: while it is active the owner is marked as casting and cannot start
/// another skill, and both flags are reset after the base exit. It can be built from animation
/// info, from a name, or from an owner alone.
/// </summary>
public class AoSkill : AttackState
{
    public AoSkill(AnimatedObject owner, AnimationInfo info) : base(owner)
    {
        LoadAttackState(info);
    }

    public AoSkill(AnimatedObject owner, int hash)
        : base(owner)
    {

    }

    public AoSkill(AnimatedObject owner,string animName) : base(owner){
        AnimtionName = animName;
    }

    public override void Enter()
    {
        Owner.StateInfo.OnSkill = true;
        Owner.StateInfo.CanSkill = false;
        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
        Owner.StateInfo.OnSkill = false;
        Owner.StateInfo.CanSkill = true;
    }
}
