/*
 * Base for speed buffs; LoadData copies the prototype's Speed into _moveSpeedValue after the base
 * load, truncating any fraction.
 */
using UnityEngine;
using Cafe.Model;

public class SpeedBuff : SuperBuff
{
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    public SpeedBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);
        _moveSpeedValue = (int)buffProto.Speed;
    }
}
