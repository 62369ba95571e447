/*
 * Fades the owner's skeleton like HideBuff. When its Iffid is 1, every active object tagged
 * "innerWall" is disabled at Start and re-enabled at End.
 */
using UnityEngine;
using Cafe.Model;
using Spine.Unity;

public class PasswallBuff : SpeedBuff
{
    public int _moveSpeedValue = 0;
    private float _height = 0;
    private float stopTime;
    GameObject[] walls;
    public PasswallBuff(AnimatedObject owner) : base(owner)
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
        Owner.skeletonAnimationCtl.skeleton.SetColor(new Color(1, 1, 1, Owner.Iffid==1?0.5f:0.0f));
        if(Owner.Iffid==1)
        {
            // FindGameObjectsWithTag returns only active objects, and End re-enables exactly this
            // stored set, so walls that were already inactive stay inactive.
            walls = GameObject.FindGameObjectsWithTag("innerWall");
            foreach (GameObject go in walls)
            {
                go.SetActive(false);
            }
        }
    }

    public override void End()
    {
        base.End();
        Owner.skeletonAnimationCtl.skeleton.SetColor(new Color(1, 1, 1,1.0f));
        if (Owner.Iffid == 1)
        {
            foreach (GameObject go in walls)
            {
                go.SetActive(true);
            }
        }
    }
}
