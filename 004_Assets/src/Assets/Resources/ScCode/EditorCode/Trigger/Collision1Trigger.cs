/*
 * BaseTrigger subclass whose constructor reassigns the base's default trigger type.
 */
using UnityEngine;


public class Collision1Trigger : BaseTrigger
{

    public Collision1Trigger()
    {
        triggerType = "CollisionTrigger";
    }
}
