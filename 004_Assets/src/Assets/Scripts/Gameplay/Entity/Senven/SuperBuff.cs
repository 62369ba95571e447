/*
 * Defines the abstract base for timed status effects attached to an AnimatedObject. ObjectFactroy
 * maps a BuffType to a concrete subclass and sets that case's camera filter type, tag or walk
 * sound. It then sets BuffId and runs Init, which reads the matching BuffProto and fills in effect
 * ids, audio ids and TickTime. Start plays the start and keep effects, and End plays the end
 * effect and stops the keep effect; both also update the player's camera filter and walk audio
 * when the owner's Iffid is 1. BuffComponent advances Timer, Ticker and DyingTimer and decides
 * when each buff starts, ends or is recycled.
 */
using Cafe.Model;
using WelvaBex.Managers.Res;
using Cafe;
using UnityEngine;
using System;

public abstract class SuperBuff
{
    public BuffType BuffId;             //BUFF的编号
    public BuffTag BuffTag;
    public float KeepTime;              //持续时间 秒
    public float TickTime;              //经常逻辑 秒
    /// <summary>
    /// Seconds the buff has been active. BuffComponent.Execute adds frame time to it and closes the
    /// buff once it passes KeepTime, but only when KeepTime is above 0.
    /// </summary>
    public float Timer;
    /// <summary>
    /// Accumulates frame time toward TickTime, and Tick fires when it is passed. For example, with
    /// TickTime 0.5 and Ticker reaching 0.52, Tick runs and Ticker drops to 0.02.
    /// </summary>
    public float Ticker;
    /// <summary>
    /// Seconds a cached but inactive buff has sat unused. BuffComponent.ResourceDying recycles it
    /// after 5 s, and opening the buff resets this to 0.
    /// </summary>
    public float DyingTimer = 0;

    protected AnimatedObject Owner;
    

    /// <summary>
    /// When false, Start skips the start effect for that one call and then sets this back to true,
    /// so later starts play it again.
    /// </summary>
    public bool doStart = true;
    protected ResId StartEffectId;      //开始时的特效ID
    protected ResId EndEffectId;        //结束时的特效ID

    protected SuperEffect KeepEffect;   //持续特效

    ResId _hitOverAudioId;              //命中时的音效
    ResId _startAudioId;                //开始时的音效
    ResId _loopAudioId;                 //循环拨放的音效
    ResId _endAudioId;                  //结束时的音效

    Type CameraEffectType;
    /// <summary>
    /// Lifetime in seconds passed to the camera component. The filter goes away when this runs out,
    /// or earlier if End removes it.
    /// </summary>
    float CameraEffectTime = 5f;
    /// <summary>
    /// Only the Slow case sets this. A non-null value makes Start and End refresh the player's walk
    /// audio, and BuffComponent.GetWalkAudio returns the first active buff's clip.
    /// </summary>
    public AudioClip walkAudio;

    protected SuperBuff(AnimatedObject owner)
    {
        Owner = owner;
    }

    /// <summary>
    /// 工厂
    /// </summary>
    /// <param name="type"></param>
    public static SuperBuff ObjectFactroy(BuffType type, AnimatedObject owner)
    {
        // A type with no case below leaves this null, so Init is skipped and null is returned.
        SuperBuff buff = null;
        switch (type)
        {
            case BuffType.Fly:
            case BuffType.Fly2:
                buff = new FullSpeedBuff(owner);
                buff.CameraEffectType = typeof(CameraFilterPack_Blur_Focus);
                break;
            case BuffType.Freeze:
            case BuffType.Stun:
            case BuffType.Unmovable:
            case BuffType.Stun2:
            case BuffType.Freeze2:
                buff = new FixedBodyBuff(owner);
                // Tagging these cases with BuffTag.Step lets BuffComponent.Exist(BuffTag.Step)
                // find any of them with one query.
                buff.BuffTag = BuffTag.Step;
                break;
            case BuffType.Slow:
                buff = new SpeedBuff(owner);
                buff.BuffTag = BuffTag.Step;
                buff.walkAudio = ResManager.Current.LoadAsset<AudioClip>(ResId.Parse("3,1,2"));
                break;
            case BuffType.Speedup:
            case BuffType.SpeedupRune:
                buff = new SpeedBuff(owner);
                buff.BuffTag = BuffTag.Step;
                break;
            case BuffType.Drunk:
                buff = new VodkaBuff(owner);
                buff.CameraEffectType = typeof(CameraFilterPack_FX_Drunk);
                break;
            case BuffType.Pass:
            case BuffType.Pass2:
                buff = new PasswallBuff(owner);
                buff.CameraEffectType = typeof(CameraFilterPack_Blur_Focus);
                buff.BuffTag = BuffTag.Step;
                break;
            case BuffType.Conceal:
            case BuffType.Conceal2:
                buff = new HideBuff(owner);
                buff.CameraEffectType = typeof(CameraFilterPack_AAA_SuperHexagon);
                break;
            case BuffType.Invisible:
                // Uses the same subclass as Conceal but leaves CameraEffectType null, so Start and
                // End add or remove no camera filter.
                buff = new HideBuff(owner);
                break;
            case BuffType.Alarm:
                buff = new AlertBuff(owner);
                buff.CameraEffectType = typeof(CameraFilterPack_AAA_SuperHexagon);
                break;
            case BuffType.CdRune:
                buff = new CDBuff(owner);
                break;
            case BuffType.Flash:
                buff = new DefaultBuff(owner);
                buff.CameraEffectType = typeof(CameraWrite);
                break;
            case BuffType.Semiflash:
                buff = new DefaultBuff(owner);
                buff.CameraEffectType = typeof(CameraHalfWrite);
                break;
            case BuffType.Silence:
            case BuffType.PowerRune:
                buff = new DefaultBuff(owner);
                break;
        }

        if (buff != null)
        {
            // BuffId must be set before Init, because Init looks up the proto by it.
            buff.BuffId = type;
            buff.Init();
        }

        return buff;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        // Casts BuffType to BuffID, so the lookup relies on the two enums sharing numeric values.
        BuffProto buffProto = BuffSystem.Current.GetBuffProto((BuffID)BuffId);
        // With no proto, every load step is skipped: effect and audio ids keep their defaults,
        // KeepEffect stays null and TickTime stays 0, so Tick never fires.
        if (buffProto == null)
            return;

        // LateLoadData runs last, so a subclass override can read values filled in by the earlier
        // steps, such as TickTime.
        LoadData(buffProto);
        InitEffect(buffProto);
        SelectAudio(buffProto);
        LateLoadData(buffProto);
    }

    protected virtual void LoadData(BuffProto buffProto)
    {
       
    }

    /// <summary>
    /// 该方法晚于LoadData调用
    /// </summary>
    /// <param name="buffProto"></param>
    protected virtual void LateLoadData(BuffProto buffProto)
    {
    }

    void InitEffect(BuffProto buffProto)
    {
        // Effects must hold at least three entries, in this order: start effect, keep effect, end
        // effect.
        StartEffectId = ResId.Parse(buffProto.Effects[0]);
        KeepEffect =  SuperEffect.CreateEffect<SuperEffect>(ResId.Parse(buffProto.Effects[1]));
        EndEffectId = ResId.Parse(buffProto.Effects[2]);
    }

    void SelectAudio(BuffProto buffProto)
    {
        _hitOverAudioId = ResId.Parse(buffProto.AudioHit);
        _startAudioId = ResId.Parse(buffProto.AudioStart);
        _loopAudioId = ResId.Parse(buffProto.AudioLoop);
        _endAudioId = ResId.Parse(buffProto.AudioEnd);

        // AudioInterval is in milliseconds and is converted here to seconds, so 1500 gives a
        // TickTime of 1.5. A value of 0 leaves TickTime unchanged.
        if (buffProto.AudioInterval != 0)
            TickTime = buffProto.AudioInterval / 1000f;
    }


    public virtual void Tick()
   
    {
        if (_loopAudioId != ResId.Empty)
        {
        }
    } //定时调用，配表数值

    public virtual void BeHurt(Entity hiter) //自己被打中后传递消息
    {
        
    } 
    /// <summary>
    /// Defaults to false. BuffComponent.BeforeAttack returns true if any active buff returns true.
    /// </summary>
    public virtual bool BeforeAttack(Entity beHiter) //攻击前传递消息
    {
        return false;
    }
    public virtual void BeforeHit() //受击前传递消息
    {

    }
    public virtual void HitOther(Entity beHiter) //自己打中后传递消息
    {
        
    }

    /// <summary>
    /// Called when the instance is dropped from BuffComponent's cache, not when the buff merely
    /// ends; End handles that.
    /// </summary>
    public virtual void Recovery() //自动回收，配表数值
    {
        if (KeepEffect != null)
            KeepEffect.StopEmit();
    }

    public virtual void Start()
    {
        if (doStart)
            SkillEffect.PlayEffect(StartEffectId, Owner);
        doStart = true;
        if (KeepEffect != null)
        {
            KeepEffect.Play(Owner);
        }
        // Camera filters and walk audio are global to the current player, so they only change for
        // an owner whose Iffid is 1.
        if(Owner.Iffid == 1)
        {
            if (CameraEffectType != null)
                Player.Current.cameraCom.AddEffect(CameraEffectType, CameraEffectTime);
            if (walkAudio != null)
                Player.Current.setWalkAudio();
        }
    }

    public virtual void End()
    {
        // The end effect plays every time, whatever doStart was when the buff started.
        SkillEffect.PlayEffect(EndEffectId, Owner);
        if (KeepEffect != null)
            KeepEffect.StopEmit();
        if (Owner.Iffid == 1)
        {
            if (CameraEffectType != null)
                Player.Current.cameraCom.RemoveEffect(CameraEffectType);
            if (walkAudio != null)
                Player.Current.setWalkAudio();
        }
    }

    /// <summary>
    /// BuffComponent.Execute calls this every frame for each active buff, before checking expiry
    /// and ticks. The base version does nothing.
    /// </summary>
    public virtual void Execute()
    {

    }
}
