/*
 * Sub-state that passes only its owner and an optional animation name to SubState.
 */
using UnityEngine;

public class AnimtedObjectIdle : SubState
{
	public AnimtedObjectIdle(AnimatedObject target):base(target)
	{
	}

  public AnimtedObjectIdle(AnimatedObject target,string animatedName):base(target,animatedName)
  {
  }
}
