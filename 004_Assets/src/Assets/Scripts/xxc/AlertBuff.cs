/*
 * A SuperBuff subtype whose data loading, start and end all defer to the base class with nothing
 * added.
 */
using UnityEngine;
using Cafe.Model;

public class AlertBuff : SuperBuff
{
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    public AlertBuff(AnimatedObject owner) : base(owner)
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
