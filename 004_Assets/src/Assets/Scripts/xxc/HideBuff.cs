/*
 * Fades the owner's skeleton while active: owners with Iffid 1 drop to half alpha, and any other
 * owner becomes fully transparent. For those other owners, a Character's HUD is hidden too. End
 * restores full alpha and shows the HUD of any Character owner.
 */
using UnityEngine;
using Cafe.Model;
using Spine.Unity;

public class HideBuff : SuperBuff
{
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    public HideBuff(AnimatedObject owner) : base(owner)
    {
    }

    protected override void LoadData(BuffProto buffProto)
    {
        base.LoadData(buffProto);
    }

    public override void Start()
    {
        base.Start();
        Owner.skeletonAnimationCtl.skeleton.SetColor(new Color(1, 1, 1, Owner.Iffid==1?0.5f:0.0f));
        Character c=Owner as Character;
        if(c!=null&&Owner.Iffid!=1)
        {
            c.HudComponent.SetHudShow(false);
        }
        

    }

    public override void End()
    {
        base.End();
        Owner.skeletonAnimationCtl.skeleton.SetColor(new Color(1, 1, 1, 1.0f));
        Character c = Owner as Character;
        if (c != null)
        {
            c.HudComponent.SetHudShow(true);
        }

    }
}
