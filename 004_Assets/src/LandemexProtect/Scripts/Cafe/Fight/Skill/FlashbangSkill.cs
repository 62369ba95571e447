/*
 * After the shared alert-skill cast, the flashbang checks whether the local player stands within
 * 2.5 units of a target whose Iffid is not 1. If so, it applies a Flash or Semiflash buff
 * depending on which way the player faces relative to that target.
 */
using Cafe;
using Cafe.Model;
using UnityEngine;
/// <summary>
/// 闪光弹，除特殊的要处理
/// </summary>
public class FlashbangSkill : AlertSkill {
    public FlashbangSkill(AnimatedObject owner, LandemexSkillProtoId skillId) : base(owner, skillId) {
    }

    public  override void CastSkill( Entity target) {
        base.CastSkill(target);
        if (target != null && target.Iffid !=1) {
            float dis = Vector3.Distance(Player.Current.transform.position, target.transform.position);
            if(dis < 2.5f) {//现在，配置是2.5f
                //根据面向，给玩家加闪光buff
                bool boo = Player.Current.transform.position.x < target.transform.position.x;
                // b is true when "yaw near 0" differs from "player left of target"; for example,
                // with the player at x 0 and the target at x 1, yaw 180 gives Flash and yaw 0
                // gives Semiflash.
                bool b = !(Mathf.Abs(Player.Current.skeletonAnimationCtl.gameObject.transform.localEulerAngles.y) < 1f == boo);

                if (b) {
                    Player.Current.CloseBuff(BuffType.Flash);
                    Player.Current.OpenBuff(BuffType.Flash);
                }else{
                    Player.Current.CloseBuff(BuffType.Semiflash);
                    Player.Current.OpenBuff(BuffType.Semiflash);
                }
            }
        }
        
        
    }
}
