/*
 * Wraps a Unity Animator for an AnimatedObject and drives it on layer 0. Most calls do nothing
 * until SetAc supplies an animator. Execute samples the current layer-0 state each tick into a
 * cached state info and NormalizedTime. The Check methods read only that cache, so after a Play or
 * CrossFade their answers stay stale until Execute has run again. Speed changes are clamped and
 * then scaled by GlobalSpeed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class AnimatorComponent : SuperComponent<AnimatedObject>
{
    /// <summary>
    /// Layer-0 normalized time from the last Execute. Its integer part counts completed loops, so
    /// 1.5 means halfway through the second loop.
    /// </summary>
    public float NormalizedTime;
    /// <summary>
    /// Multiplier applied after clamping in SetAcSpeed. Changing it affects only later SetAcSpeed
    /// calls.
    /// </summary>
    public float GlobalSpeed = 1f;
    private AnimatorStateInfo _animatorStateInfo;
    private Animator _ac;
    public AnimatorComponent(AnimatedObject owner) : base(owner){}
    public void SetAc(Animator ac)
    {
        _ac = ac;
    }
    public override void Execute()
    {
        if (_ac != null)
        {
            _animatorStateInfo = _ac.GetCurrentAnimatorStateInfo(0);
            NormalizedTime = _animatorStateInfo.normalizedTime;
        }
    }
    public override void Recovery(){}
    public void SetOverrideController(AnimatorOverrideController aoc)
    {
        if (_ac != null && aoc != null)
        {
            _ac.runtimeAnimatorController = aoc;
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void Replay(int animationHash)
    {
        Play(animationHash,0);
    }
    /// <summary>
    /// 同动画播放渐变
    /// </summary>
    public void ReFadeplay(int animationHash)
    {
        FadePlay(animationHash,0);
    }
    /// <summary>
    /// 渐变播放动画
    /// </summary>
    /// <param name="animationHash">动画哈希值</param>
    /// <param name="percent">进度</param>
    public void FadePlay(int animationHash,float percent)
    {
        if (_ac != null)
        {
            // The 0.1 duration is normalized, a tenth of the source state's length. The target
            // state starts at normalized time percent.
            _ac.CrossFade(animationHash,0.1f,0,percent);
        }
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="animationHash">动画哈希值</param>
    /// <param name="percent">进度</param>
    public void Play(int animationHash,float percent)
    {
        if (_ac != null)
        {
            _ac.Play(animationHash,0,percent);
        }
    }
    public void Play(string name,float percent)
    {
        if (_ac != null)
        {
            _ac.Play(name,0,percent);
        }
    }
    //检测动画hash
    public bool CheckNameHash(int hash)
    {
        return _animatorStateInfo.shortNameHash == hash;
    }
    //检测动画状态
    public bool CheckIsIdea()
    {
        return _animatorStateInfo.shortNameHash == (int) AnimatorHash.Idle || _animatorStateInfo.shortNameHash == (int)AnimatorHash.Idle_Push;
    }
    //播放检测
    public bool CheckTime(float time)
    {
        // The comparison is strict, so with the default threshold of 1 in CheckAnimtiorState the
        // state must pass its end (for example 1.02), not just reach 1.0.
        return NormalizedTime > time;
    }
    //检测状态
    public bool CheckAnimtiorState(int hash,float time=1)
    {
        return CheckNameHash(hash)&&CheckTime(time);
    }
    //获取播放速度
    public float GetAcSpeed()
    {
        return _ac.speed;
    }
    //设置播放速度
    public void SetAcSpeed(float speed)
    {
        if (_ac != null)
        {
            // The clamp comes before the scaling. Speed 15 with GlobalSpeed 0.5 clamps to 10 and
            // then becomes 5, and a GlobalSpeed above 1 can push the result past ±10.
            speed = UnityEngine.Mathf.Clamp(speed,-10,10);
            speed *= GlobalSpeed;
            _ac.speed = speed;
        }
    }
    //设置循环参数
    public void SetLoopParam(bool value)
    {
        if (_ac != null)
        {
            _ac.SetBool("OnLoop",value);
        }
    }
    //设置动画是走动还是跑动
    public void SetMoveParam(bool isMove)
    {
        if (_ac != null)
        {
        }
    }
    public void SetFloatParam(bool isFloat)
    {
        if (_ac != null)
        {
            _ac.SetBool("OnFloat",isFloat);
        }
    }

    public void SetFightParam(bool isFight)
    {
        if (_ac != null)
        {
            _ac.SetBool("OnFight",isFight);
        }
    }

    public void SetRest(int index)
    {
        if (_ac != null)
        {
            index %= 2;
            if (index == 0)
            {
                _ac.SetTrigger("Rest1");
            }
            else
            {
                _ac.SetTrigger("Rest1");
            }
        }
    }

    public void EndPlay()
    {
        _ac.Play((int)AnimatorHash.Idle_Push);
    }
}
