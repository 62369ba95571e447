/*
 * Trap NPC that faces its creation yaw. On each skill cast it sets the child Animator's isActive
 * flag and queues a delayed task that clears the flag half a second later.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelvaBex.Managers;
using Cafe.NetPacket;
using Cafe.Model;
using Cafe;
using WelvaBex.Managers.UI;
using Landemex.UI;
using WelvaBex.Managers.Res;

public class Trap : AnimatedNpc
{
    private Animator animator;

    public static new Trap CreateInstance(UnitID unitId)
    {
        return CreateInstance<Trap>(unitId);
    }

    protected override ResId GetResId(int protoId)
    {
        return ResId.mk(ResDirectory.Image, 7, protoId / 100);
    }

    public virtual void OnTouch()
    {

    }
    protected override void LoadData()
    {
        // Only the yaw is applied; pitch and roll are zeroed.
        transform.eulerAngles = new Vector3(0, createYaw, 0);
    }

    public override void OnSkillCast(SkillCast cast)
    {
        // The Animator is looked up on the first cast and cached for later ones.
        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }
        animator.SetBool("isActive",true);
        DelayTaskQueue.Append(new DelayTask
        {
            DelayTime = 0.5f,
            Context = new Action(() => { 
                animator.SetBool("isActive", false);
            return; })
        });
    }
}
