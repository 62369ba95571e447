/*
 * Swaps the owner's run animation to "skill" while active and back to "walk" at the end, calling
 * Idle after each change.
 */
using UnityEngine;
using Cafe.Model;

public class FullSpeedBuff : SpeedBuff
{
    public FullSpeedBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);
    }

    public override void Start()
    {
        base.Start();
        Owner.SubStateData.RunState.AnimtionName = "skill";
        Owner.Idle();
    }

    public override void End()
    {
        base.End();
        // Restores "walk" regardless of the name in use before Start.
        Owner.SubStateData.RunState.AnimtionName = "walk";
        Owner.Idle();
    }
}
