/*
 * Sub-state that loops its named Spine animation on track 0 when entered and does nothing on exit.
 */
using UnityEngine;

public class DefaultState : SubState
{
  public DefaultState(AnimatedObject target) : base(target)
  {
  }

  public DefaultState(AnimatedObject target,string animatedName):base(target,animatedName)
  {
  }

  public override void Enter()
  {
    Owner.skeletonAnimationCtl.state.SetAnimation(0, AnimtionName, true);
  }

  public override void Exit()
  {
  }
}
