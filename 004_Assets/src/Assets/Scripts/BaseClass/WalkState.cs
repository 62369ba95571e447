/*
 * Walking sub-state that loops its Spine clip and, when the owner's Iffid is 1, turns the current
 * player's movement audio to full on entry and mutes it on exit.
 */
using UnityEngine;

public class WalkState : SubState
{
    public WalkState(AnimatedObject target) : base(target)
    {
    }

    public WalkState(AnimatedObject target,string animatedName):base(target,animatedName)
    {
    }

    public override void Enter()
    {
        Owner.skeletonAnimationCtl.state.SetAnimation(0,AnimtionName,true);
        if(Owner.Iffid == 1){
            Player.Current.moveAudio.volume = 1;
        }
    }

    public override void Exit()
    {
        if(Owner.Iffid == 1){
            Player.Current.moveAudio.volume = 0;
        }
    }
}
