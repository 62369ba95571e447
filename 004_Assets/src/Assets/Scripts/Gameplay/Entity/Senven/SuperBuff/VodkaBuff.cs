/*
 * Drunk buff that adds no behaviour to the base. Its presence among the active buffs makes
 * BuffComponent.GetCurrSpeed negate the speed multiplier.
 */
using Cafe.Model;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Res;
using UnityEngine;
using Cafe;

/// <summary> 伏特加Buff </summary>
public class VodkaBuff : SuperBuff
{
    public int _moveSpeedValue;
    float _height;
    float stopTime;

    public VodkaBuff(AnimatedObject owner) : base(owner)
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
}
