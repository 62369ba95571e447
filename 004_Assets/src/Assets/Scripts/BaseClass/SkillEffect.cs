/*
 * Routes every SkillEffect through one shared EffectQueue. Instances are requested by id,
 * deactivated effects go back into the queue, and destroyed ones are taken out of it.
 */
using WelvaBex.Managers.Res;
using UnityEngine;
/// <summary>
/// 技能特效类。
/// </summary>
public class SkillEffect : SuperEffect
{
    static readonly EffectQueue<SkillEffect> Queue
        = new EffectQueue<SkillEffect>(50);

    public static SkillEffect GetInstance(string str)
    {
        return GetInstance(ResId.Parse(str));
    }

    public static SkillEffect GetInstance(ResId resId)
    {
        return Queue.GetEffect(resId);
    }

    public static void GetInstanceAysn(ResId resId, System.Action<SkillEffect> callBack)
    {
        Queue.GetEffect(resId, callBack);
    }

    public static void PlayEffect(ResId resId, Entity entity)
    {
        // An empty id plays nothing, and a null lookup result is skipped as well.
        if (resId == ResId.Empty)
            return;
        var effect = GetInstance(resId);
        if (effect != null)
        {
            effect.Play(entity);
        }
    }

    public override void Deactive()
    {
        base.Deactive();
        Queue.Append(this);
    }

    void OnDestroy()
    {
        Queue.Remove(this);
    }
}
