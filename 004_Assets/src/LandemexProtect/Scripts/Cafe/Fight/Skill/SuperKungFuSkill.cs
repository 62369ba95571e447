/*
 * Base for guild skill casts. ObjectFactroy maps a skill id to a proto id, picks a subclass, then
 * calls Load and OnSkillIdChanged in that order; SkillId is set only by the latter, so Load runs
 * while SkillId is still 0. The effect, audio and targeting helpers each fetch the WSkillPrototype
 * by SkillId on every call. SelectTarget returns unit ids: the owner alone for self-targeting
 * skills, otherwise nearby entities filtered by Iffid and force and capped by AtkType.
 */
using WelvaBex.Managers.Res;
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Audio;
using UnityEngine;


/// <summary>
/// 所有的帮会武学释放的统一入口，有具体的子类实现
/// </summary>
public abstract class SuperKungFuSkill {
    //技能释放者
    public AnimatedObject Owner;
    //技能id标识
    public int SkillId;
    



    //技能原型
    public WSkillPrototype Skillprototype;
    //特效资源数组
    public List<SkillEffect> BaseEffects;//只有一个特效
    //技能状态
    public AoSkill SkillState;
    
    public float DyingTimer;
    public bool needTarget = false;

    /// <summary>
    /// Starts at -1 and is the delay PlayEndAudio gives the task it queues on the owner.
    /// </summary>
    public float endAudioTime = -1;

    protected SuperKungFuSkill(AnimatedObject owner) {
        this.Owner = owner;
    }

    public LandemexSkillProtoId ProtoId { get; protected set; }

    /// <summary>
    /// id创建对象
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="owner"></param>
    /// <returns></returns>
    public static SuperKungFuSkill ObjectFactroy(int skillId, AnimatedObject owner) {
        // The switch runs on the converted proto id, while OnSkillIdChanged later keeps the
        // original skill id.
        var pid = (int)UtilityTool.GetSkillProtoId(skillId);
        var protoId = (LandemexSkillProtoId)pid;
        SuperKungFuSkill sfs = null;
        switch (protoId) {
            case LandemexSkillProtoId.Rapid:
            case LandemexSkillProtoId.Freeze:
            case LandemexSkillProtoId.Bash:
            case LandemexSkillProtoId.Cross:
            case LandemexSkillProtoId.Hide:
            case LandemexSkillProtoId.PoisonTrap://绝魂陷阱
            case LandemexSkillProtoId.Change:
                sfs = new HeroSkill(owner, protoId);
                break;
            case LandemexSkillProtoId.Grenade://震荡雷
            case LandemexSkillProtoId.Landmine://爆雷
            case LandemexSkillProtoId.Hook://刺钩
            case LandemexSkillProtoId.Vodka://伏特加
            case LandemexSkillProtoId.FrostTrap://霜陷阱
            case LandemexSkillProtoId.Silence://寂静蜂潜
                sfs = new AlertSkill(owner, protoId);
                break;
            case LandemexSkillProtoId.Flashbang:
                sfs = new FlashbangSkill(owner, protoId);
                break;
            case LandemexSkillProtoId.Explore:
                sfs = new PickSkill(owner, protoId);
                break;
            case LandemexSkillProtoId.submit:
                sfs = new SubmitSkill(owner, protoId);
                break;
            case LandemexSkillProtoId.ElectricShock:
                sfs = new KillSkill(owner, protoId);
                break;
            default:
                // Any proto id not listed above falls back to TemplateSkill.
                sfs = new TemplateSkill(owner, protoId);
                break;
        }
        if (sfs != null) {
            sfs.Load();
            sfs.OnSkillIdChanged(skillId);
        }

        return sfs;
    }




    /// <summary>
    /// 加载所需的资源和预加载所需的数据
    /// </summary>
    public virtual void Load() {

    }


    /// <summary>
    /// 释放前的准备工作
    /// </summary>
    public virtual void BeforeCast() {

    }
    /// <summary>
    /// 一切表现并选择技能处理对象
    /// </summary>
    /// <param name="target"></param>
    public virtual void CastSkill(Entity target) {

    }

    /// <summary>
    /// 技能id变化
    /// </summary>
    /// <param name="newSkillId"></param>
    public virtual void OnSkillIdChanged(int newSkillId) {
        this.SkillId = newSkillId;
    }

    /// <summary>
    /// 开始表演特效
    /// </summary>
    public void PlayStartEffect() {
        var skillProto = GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype((WSkillPrototype.ID)SkillId);
        if (skillProto == null) {
            return;
        }
        if (String.IsNullOrEmpty(skillProto.Effect))
        {
            return;
        }
        // Multiple effects are separated by ';', so "a;b" yields two paths that are loaded
        // independently.
        var effectStrs = skillProto.Effect.Split(';');
        PlayEffect(effectStrs);

    }

    protected virtual void PlayEffect(string[] effectStrs)
    {
        foreach (var effectPath in effectStrs)
        {
            // Each effect plays on the owner when its own load callback runs, and null results are
            // skipped.
            SkillEffect.GetInstanceAysn(ResId.Parse(effectPath), (effect) =>
            {
                if (effect != null)
                {

                    effect.Play(Owner);
                }
            }

                );
        }
    }

   


    public virtual uint[] SelectTarget() {
        var wSkillProby = GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype((WSkillPrototype.ID)SkillId);
        // Self-targeting skills return only the owner's unit id and skip the range search.
        if(wSkillProby.IsIffSelf())
        {
            return new[]{(uint)Owner.gameUnitId};

        }
        var entities = EnemyManage.Instance.GetNearCollections(Owner.transform.position, (float)wSkillProby.Range);
        var temp = new List<Entity>();
        for (int i = 0; i < entities.Count; i++) {
            // Self-targeting skills have already returned above, so IsIffSelf is false here and
            // both checks reduce to dropping entities whose Iffid is 1.
            bool canReleace = !(!wSkillProby.IsIffSelf() && entities[i].Iffid == 1);
            if(!wSkillProby.IsIffSelf() && entities[i].Iffid == 1) {
                canReleace = false;
            }
            // Unless the skill allows friends, entities sharing the owner's Force are dropped too.
            if (!wSkillProby.IsIffFriend() && entities[i].gameUnit.Attr.Force==Owner.gameUnit.Attr.Force) {
                canReleace = false;
            }
            if(canReleace) {
                temp.Add(entities[i]);
            }
            
        }
        // AtkType caps the target count: with 5 candidates and AtkType 3, the list is narrowed by
        // GetNearCollection around the owner; with 2 candidates it is kept whole.
        if (temp.Count > wSkillProby.AtkType) {
            temp = EnemyManage.Instance.GetNearCollection(Owner.transform.position, temp, wSkillProby.AtkType);
        }
        var ids = new List<uint>();
        foreach (var item in temp) {
            ids.Add((uint)item.gameUnitId);
        }
        return ids.ToArray();
    }

    public virtual void PlayEndAudio() {

        var skillProto = GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype((WSkillPrototype.ID)SkillId);
        var resId = ResId.ResIdSplit(skillProto.EventSoundEnd, ';');
        Owner.DelayTaskQueue.Append(new DelayTask() {
            DelayTime = endAudioTime,
        });
    }

    public virtual  void PlayStartAudio()
    {

        var skillProto = GameSystem.Singleton<SkillSystem>.Current.GetWSkillPrototype((WSkillPrototype.ID)SkillId);
        var resId = ResId.ResIdSplit(skillProto.EventSound, ';');
        // Only the first entry of EventSound is played, and an empty split result plays nothing.
        if (resId.Length > 0)
        {
            SingletonMono<AudioMgr>.Current.PlayAudioByPass(resId[0]);
        }
    }

    public virtual void Recovery() {

    }

}
