/*
 * A SpeedBuff whose loading adds nothing beyond the base speed read.
 */
using UnityEngine;
using Cafe.Model;

public class ControlBuff : SpeedBuff
{
    public ControlBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);

    }
}
