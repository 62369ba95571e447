/*
 * A SpeedBuff whose load, start and end steps only call the base class, so its effect comes from
 * the inherited speed value.
 */
using UnityEngine;
using Cafe.Model;

public class IceSlowBuff : SpeedBuff
{
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    public IceSlowBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);
    }

    public override void Start()
    {
        base.Start();

    }

    public override void End()
    {
        base.End();

    }
}
