/*
 * Blocks the owner's skills while active; End re-enables them unconditionally, even if another gag
 * is still running.
 */
using UnityEngine;

public class GagBuff : SuperBuff
{
    public GagBuff(AnimatedObject owner) : base(owner)
    {
    }

    public override void Start()
    {
        base.Start();
        Owner.StateInfo.CanSkill = false;
    }

    public override void End()
    {
        base.End();
        Owner.StateInfo.CanSkill = true;
    }
}
