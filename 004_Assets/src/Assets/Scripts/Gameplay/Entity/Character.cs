/*
 * Character entity built on AnimatedObject. When data loads, it swaps the Spine skeleton to the
 * one named by the unit's skin attribute and attaches a HUD, whose icon is refreshed whenever the
 * skin attribute is inserted or changed. Damage from skill id 2000 switches the state machine to
 * the electric state and plays an effect. One second later, through the delay queue, it clears the
 * dead flag and calls Die. Recovery also destroys the HUD object after the base cleanup.
 */
using System.Linq;
using Cafe;
using Cafe.Core;
using Cafe.Model;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.Event.Protocol;
using WelvaBex.Managers.Res;
using Shake;
using Spine.Unity;
using UnityEngine;

public class Character : AnimatedObject
{
    private float time;

    public HudComponent HudComponent { get; private set; }

    protected override void LoadData()
    {
        base.LoadData();
        ChangeBody();
        HudComponent = HudComponent.AddComponent(this);
    }

    public virtual void ChangeBody()
    {
        HeroSkin skinProto = GameSystem.Singleton<SkinSystem>.Current.GetSkinPrototype((HeroSkinID)gameUnit.Attr.Skin);
        if (skinProto == null)
        {
            return;
        }
        SkeletonDataAsset skeletonData = SingletonMono<ResManager>.Current.LoadAsset<SkeletonDataAsset>(ResId.ParseOne(skinProto.Anime));
        string modelRes = skeletonData.atlasAssets[0].name;
        skeletonAnimationCtl.skeletonDataAsset = skeletonData;
        // The skin index is the prototype's Model string parsed as an integer plus one, so Model
        // "2" selects Skins.Items[3].
        string skinName = skeletonAnimationCtl.skeletonDataAsset.GetSkeletonData(true).Skins.Items[int.Parse(skinProto.Model) + 1].name;
        skeletonAnimationCtl.initialSkinName = skinName;
        skeletonAnimationCtl.Initialize(true);
    }

    /// <summary>
    /// Overrides the base OnDamage without calling it, so damage from any other skill does not
    /// queue DelayDamage.
    /// </summary>
    public override void OnDamage(Damage damage)
    {
        //电死技能
        if (damage.SkillId == 2000)
        {
            StateMachine.ChangeState(SubStateData.ElectricStates);
            StateInfo.IsDead = true;
            //播放电死特效
            SkillEffect.GetInstance(ResId.mk(5, 1, 19)).Play(transform);

            DelayTaskQueue.Append(new DelayTask()
            {
                DelayTime = 1,
                Context = () =>
                {
                    StateInfo.IsDead = false;
                    Die();
                }
            });
        }
    }

    public override void Recovery()
    {
        base.Recovery();
        if (HudComponent != null)
        {
            UnityEngine.Object.DestroyImmediate(HudComponent.gameObject);
        }
    }

    public override void OnAttrChanged(Attr attr, Attr expired)
    {
        if (attr.Id == AttrID.Skin)
        {
            HudComponent.SetIcon();
        }
    }

    public override void OnAttrInserted(AttrID id)
    {
        if (id == AttrID.Skin)
        {
            HudComponent.SetIcon();
        }
    }


    protected void textSkill()
    {
        
    }
    
    protected override void Execute()
    {
        base.Execute();
    }
}
