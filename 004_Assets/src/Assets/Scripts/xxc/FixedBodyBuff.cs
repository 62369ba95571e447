/*
 * Holds the owner in its damage state for the buff's duration and returns it to idle at the end.
 */
using UnityEngine;
using Cafe.Model;

public class FixedBodyBuff : SpeedBuff
{
    /// <summary>
    /// Hides the inherited SpeedBuff field; LoadData sets both fields to the truncated proto speed.
    /// </summary>
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    public FixedBodyBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);
        _moveSpeedValue = (int)buffProto.Speed;
    }

    public override void Start()
    {
        base.Start();
        Owner.StateMachine.ChangeState(Owner.SubStateData.OnDamageStates);
    }

    public override void End()
    {
        base.End();
        Owner.IdleNow();
    }
}
