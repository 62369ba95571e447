/*
 * Turns an Entity into an animated game unit that can move. Init creates the animator, skill,
 * state machine and buff components and a set of named Spine sub-states, starts in idle, and
 * registers the unit in EnemyManage under gameUnitId. Run passes movement through a state check
 * before Move shifts the transform and mirrors the skeleton. Die and Reborn play an effect and
 * flip the StateInfo flags together. Local and received skill casts resolve a skill from SkillCom
 * and enter its state before its effects and audio fire. Each Execute tick updates buffs, then the
 * state machine.
 */
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using Spine.Unity;
using UnityEngine;

public class AnimatedObject : Entity
{
    public SubStateData SubStateData;
    public AnimatorComponent AnimatorCom;
    public StateMachine StateMachine;
    public BuffComponent BuffCom;

    public float MoveSpeed { get; private set; }

    public SkeletonAnimation skeletonAnimationCtl;

    public const float BaseMoveSpeed = 2.8f;

    protected SkillComponent SkillCom;

    protected override void Init()
    {
        base.Init();
        AnimatorCom = new AnimatorComponent(this);
        SkillCom = new SkillComponent(this);
        MoveSpeed = BaseMoveSpeed;
        StateMachine = new StateMachine(this);
        BuffCom = new BuffComponent(this);
        SubStateData = new SubStateData
        {
            IdleState = new DefaultState(this,"idle"),
            RunState = new WalkState(this,"walk"),
            DeadState = new DefaultState(this,"dead"),
            AttackStates = new DefaultState(this,"attacked"),
            OnDamageStates = new DefaultState(this,"attacked"),
            ElectricStates = new DefaultState(this,"electric"),
            WinStates = new DefaultState(this,"win")
        };

        // Of the states built here, only run and idle are marked interruptible; Idle() and
        // Run(dir) switch state only when the current state carries this flag.
        SubStateData.RunState.canBreak = true;
        SubStateData.IdleState.canBreak = true;
        StateMachine.SetCurrentState(SubStateData.IdleState);
        // If another unit is already registered under this id, AppendUnit calls Recovery on it and
        // replaces it with this one.
        EnemyManage.Instance.AppendUnit(gameUnitId, this);
        
    }

    /// <summary>
    /// A soft request that is ignored while the current state cannot be interrupted; IdleNow forces
    /// the switch.
    /// </summary>
    public virtual void Idle()
    {
        if (StateMachine.CurrentState.canBreak)
        {
            StateMachine.ChangeState(SubStateData.IdleState);
        }
    }

    /// <summary>
    /// Switches with no canBreak check; AttackState calls this once its timer passes the clip
    /// length.
    /// </summary>
    public void IdleNow()
    {
        StateMachine.ChangeState(SubStateData.IdleState);
    }

    public override void Die()
    {
        base.Die();
        // The IsDead guard means repeated Die calls play the death effect and enter the dead state
        // only once, though base.Die still runs every time.
        if (!StateInfo.IsDead)
        {
            var skill = SkillEffect.GetInstance(ResId.mk(5,1,18));
            skill.Play(transform);
            StateMachine.ChangeState(SubStateData.DeadState);
            // With these flags cleared, Run(dir) returns at once.
            StateInfo.CanMove = false;
            StateInfo.CanAttack = false;
            StateInfo.CanSkill = false;
            StateInfo.IsDead = true;
        }
    }

    /// <summary>
    /// There is no IsDead guard, so calling this on a living unit still replays the effect and
    /// resets it to idle.
    /// </summary>
    public override void Reborn()
    {
        base.Reborn();
        var skill = SkillEffect.GetInstance(ResId.mk(5, 1, 21));
        skill.Play(this);
        StateInfo.CanMove = true;
        StateInfo.CanAttack = true;
        StateInfo.CanSkill = true;
        StateInfo.IsDead = false;
        // ChangeState is called directly, so the switch happens whatever the dead state's canBreak
        // flag is.
        StateMachine.ChangeState(SubStateData.IdleState);
    }

    protected override void LoadData()
    {
        base.LoadData();
        // Found among children; Move and the sub-states use this reference, so they depend on
        // LoadData having run.
        skeletonAnimationCtl = gameObject.GetComponentInChildren<SkeletonAnimation>();
    }

    /// <summary>
    /// Leaves only the run state; in any other state, such as an attack, nothing happens.
    /// </summary>
    public virtual void OverRun()
    {
        if (StateMachine.CurrentState == SubStateData.RunState)
        {
            Idle();
        }
    }

    public virtual void Run()
    {
    }

    public virtual void Run(Vector3 dir)
    {
        if (!StateInfo.CanMove)
        {
            return;
        }

        if (StateMachine.CurrentState.canBreak)
        {
            StateMachine.ChangeState(SubStateData.RunState);
        }

        // Frame-rate independent step. Example: dir (3,0,4) normalizes to (0.6,0,0.8); with speed
        // 2.8, deltaTime 0.02 and buff factor 1 the step is (0.0336,0,0.0448). The move happens
        // even when the state was not switched above.
        Move(dir.normalized * MoveSpeed * Time.deltaTime * BuffCom.GetCurrSpeed());
    }

    public virtual void Move(Vector3 vector)
    {
        transform.position += vector;
        // The 0.01 threshold keeps the current facing for tiny moves and for moves along z alone.
        if (Mathf.Abs(vector.x) > 0.01)
        {
            //当faceto==false(人物全部背对我们)时正视我们，反之背对我们
            faceto = vector.x > 0;
            // Only the skeleton child is rotated 180° about Y to mirror the sprite; the unit's own
            // transform keeps its rotation.
            skeletonAnimationCtl.gameObject.transform.localEulerAngles = new Vector3(0,(faceto ? 180 : 0),0);
        }
    }

    public override void OnBuffChanged(BuffID buffId, BuffChangFlag flag)
    {
        // The BuffID is cast straight to BuffType, so the two enums must share numbering; flags
        // other than Append and Removed are ignored.
        BuffType type = (BuffType)buffId;
        switch (flag)
        {
            case BuffChangFlag.Append:
                OpenBuff(type);
                break;
            case BuffChangFlag.Removed:
                CloseBuff(type);
                break;
            default:
                break;
        }
    }

    public virtual void OpenBuff(BuffType type)
    {
        BuffCom.OpenBuff(type,true);
        InterfaceContainer.OnBuffEnter(type);
    }

    public virtual void CloseBuff(BuffType type)
    {
        BuffCom.CloseBuff(type);
        InterfaceContainer.OnBuffExit(type);
    }

    public void BeforeHit()
    {
        BuffCom.BeforeHit();
    }

    public bool ExistBuff(BuffType type)
    {
        return BuffCom.Exist(type);
    }

    /// <summary>
    /// A skill SkillCom does not hold yet is added on first cast; if adding also yields null, the
    /// cast is dropped silently.
    /// </summary>
    public override void CastSkill(int skillId, Entity target)
    {
        var skill = SkillCom.GetKungFuSkill(skillId);
        if (skill == null)
        {
            skill = SkillCom.AppendSkill(skillId);
            if (skill == null) return;
        }

        UseKungFuSkill(skill, target);
    }

    public override void OnSkillCast(SkillCast cast)
    {
        // Casts are skipped for a dead unit and for the local player.
        if (StateInfo.IsDead || cast == null || this == Player.Current) return;

        // cast.y maps to world z, and the height comes from CheckTerrainPos.
        Vector3 pos = UtilityTool.CheckTerrainPos(new Vector3(cast.x, 0, cast.y));
        uint yaw = cast.Angle;
        Entity target = EnemyManage.Instance.GetUnit(cast.Target);
        // When the target is registered, the yaw is recomputed from the flat direction toward it,
        // replacing cast.Angle.
        if (target != null)
        {
            var vec = target.transform.position - transform.position;
            vec.y = 0;
            yaw = (uint)UtilityTool.AngleCount(vec, Vector3.forward);
        }
        // The unit snaps to the cast position only when it is more than 3 away in 2D; smaller
        // drift is left uncorrected.
        float distance = UtilityTool.Distance2D(transform.position, pos);
        // 散射角度不做检测
        if (distance > 3)
        {
            transform.position = pos;
        }
        var skillPrototype = Cafe.GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype(cast.SkillId);

        // Ids unknown to SkillSystem are dropped before CastSkill.
        if (skillPrototype == null) return;
        CastSkill((int)cast.SkillId, target);
    }

    protected virtual void UseKungFuSkill(SuperKungFuSkill skill, Entity target)
    {
        if (skill == null)
        {
            return;
        }

        // Order: BeforeCast, state change, CastSkill, then start effect and audio; end audio plays
        // only when endAudioTime is positive.
        skill.BeforeCast();

        if (skill.SkillState != null)
        {
            StateMachine.ChangeState(skill.SkillState);
        }

        skill.CastSkill(target);

        skill.PlayStartEffect();
        skill.PlayStartAudio();
        if (skill.endAudioTime > 0)
        {
            skill.PlayEndAudio();
        }
    }

    /// <summary>
    /// Replaces the base speed; Run still multiplies it by BuffCom.GetCurrSpeed.
    /// </summary>
    public void SetMoveSpeed(float speed)
    {
        MoveSpeed = speed;
    }

    protected override void Execute()
    {
        base.Execute();
        // Buffs update before the state machine in each tick.
        Execute(BuffCom);
        Execute(StateMachine);
    }
}
