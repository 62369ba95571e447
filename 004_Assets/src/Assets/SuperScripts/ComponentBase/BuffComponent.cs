/*
 * Tracks an AnimatedObject's buffs in two lists. _loadedBuffs caches at most one instance per
 * BuffType, and _buffList holds the ones currently running. OpenBuff reuses a cached instance or
 * creates one through SuperBuff.ObjectFactroy, resets its timers and starts it if not already
 * active. CloseBuff takes a buff off the active list and calls End but keeps it cached, and
 * ResourceDying recycles cached instances left inactive beyond 5 seconds. Execute drives each
 * active buff per frame, and the event methods fan out to every active buff.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffComponent : SuperComponent<AnimatedObject>
{
    /// <summary>
    /// Active buffs. Every entry is also in _loadedBuffs.
    /// </summary>
    readonly List<SuperBuff> _buffList; //Buff列表
    /// <summary>
    /// Instances kept for reuse, whether active or not, so reopening a buff skips the factory and
    /// proto load.
    /// </summary>
    readonly List<SuperBuff> _loadedBuffs; //Buff缓存列表
    private const float DyingTime = 5f;

    public BuffComponent(AnimatedObject owner) : base(owner)
    {
        _buffList = new List<SuperBuff>();
        _loadedBuffs = new List<SuperBuff>();
    }

	public void ResourceDying(float delta)
    {
        for (int i = 0; i < _loadedBuffs.Count; i++)
        {
            SuperBuff buff = _loadedBuffs[i];
            // Only inactive instances age here, and opening a buff resets its DyingTimer to 0.
            if (_buffList.Contains(buff) == false)
            {
                buff.DyingTimer += delta;
                if (buff.DyingTimer > DyingTime)
                {
                    buff.Recovery();
                    _loadedBuffs.Remove(buff);
                }
            }
        }
    }

    /// <summary>
    /// Recycles every cached instance and empties both lists without calling End, so end effects
    /// and camera or walk audio cleanup do not run.
    /// </summary>
    public override void Recovery()
    {
        for (int i = 0; i < _loadedBuffs.Count; i++)
             _loadedBuffs[i].Recovery();
        _loadedBuffs.Clear();
        _buffList.Clear();
    }

    public void LoadBuff(SuperBuff buff)
    {
        // If an instance with the same BuffId is already cached, the new one is ignored and the
        // first stays.
        var load = GetLoadBuff(buff.BuffId);
        if(load ==null)
            _loadedBuffs.Add(buff);
    }

    /// <summary>
    /// 从列表中卸载Buff
    /// </summary>
    /// <param name="buffId"></param>
    public void UnloadBuff(BuffType buffId)
    {
        for (var a = 0; a < _loadedBuffs.Count; a++)
        {
            SuperBuff buff = _loadedBuffs[a];
            if (buff.BuffId == buffId)
            {
                buff.Recovery();
                _loadedBuffs.Remove(buff);
                a++;
            }
        }
    }

    /// <summary>
    /// 获取Buff实例;
    /// </summary>
    /// <param name="buffId"></param>
    /// <returns></returns>
    public SuperBuff GetLoadBuff(BuffType buffId)
    {
        // Returns the first cached instance with this id, or null. It searches the cache, not the
        // active list.
        for (var i = 0; i < _loadedBuffs.Count; i++)
        {
            if (_loadedBuffs[i].BuffId == buffId)
            {
                return _loadedBuffs[i];
            }
        }

        return null;
    }
	
	

    private SuperBuff AppendBuff(BuffType buffId)
    {
        SuperBuff buff = SuperBuff.ObjectFactroy(buffId, Owner);
        // Types the factory does not map produce null, and nothing is cached.
        if (buff == null) return null;
        _loadedBuffs.Add(buff);
        return buff;
    }

    public void OpenBuff(BuffType buffId, bool  doStart = true)
    {
        var buff = GetLoadBuff(buffId);
        if(buff ==null)
        {
            buff =AppendBuff(buffId);
        }
        if (buff == null) return;
        // The timers reset even when the buff is already active, so reopening it restarts its
        // duration without replaying start effects.
        buff.Timer = 0;
        buff.Ticker = 0;
        buff.DyingTimer = 0;
        if (Exist(buffId) == false)
        {
            // doStart is applied only on first activation, and false suppresses the start effect
            // for this one start.
            buff.doStart = doStart;
            _buffList.Add(buff);
            buff.Start();
        }
    }
    /// <summary>
    /// Same as OpenBuff, except it leaves the buff's doStart flag as it is and calls Start before
    /// adding the buff to _buffList.
    /// </summary>
    public void OpenBuffWithOutStart(BuffType buffId)
    {
        var buff = GetLoadBuff(buffId);
        if (buff == null)
        {
            buff = AppendBuff(buffId);
        }
        if (buff == null) return;
        buff.Timer = 0;
        buff.Ticker = 0;
        buff.DyingTimer = 0;
        if (Exist(buffId) == false)
        {
            buff.Start();
            _buffList.Add(buff);
        }
    }

    public bool Exist(BuffType buffId)
    {
        for (int i = 0; i < _buffList.Count; i++)
            if (_buffList[i].BuffId == buffId)
                return true;
        return false;
    }

    /// <summary>
    /// Matches by tag across active buffs, for example any Step-tagged buff.
    /// </summary>
    public bool Exist(BuffTag buffTag)
    {
        for (int i = 0; i < _buffList.Count; i++)
            if (_buffList[i].BuffTag == buffTag)
                return true;
        return false;
    }
    /// <summary>
    /// 关闭所有Buff
    /// </summary>
    public void CloseAll()
    {
        for (int i = 0; i < _buffList.Count; i++)
        {
            // Each buff is removed before its End runs, and i-- keeps the index on the element
            // that shifts into this slot.
            SuperBuff buff = _buffList[i];
            _buffList.Remove(buff);
            i--;
            buff.End();
        }
    }

    /// <summary>
    /// Ends only the first active match. The instance stays in _loadedBuffs, so ResourceDying can
    /// later recycle it.
    /// </summary>
    public void CloseBuff(BuffType buffId)
    {
        for (int i = 0; i < _buffList.Count; i++)
        {
            if (_buffList[i].BuffId == buffId)
            {
                SuperBuff buff = _buffList[i];
                _buffList.Remove(buff);
                buff.End();
                break;
            }
        }
    }
	public void BeHurt(Entity hiter)
	{
        for (int i = 0; i < _buffList.Count; i++)
            _buffList[i].BeHurt(hiter);
	}
    public void BeforeHit()
    {
        for (int i = 0; i < _buffList.Count; i++)
            _buffList[i].BeforeHit();
    }
    public bool BeforeAttack(Entity beHiter)
    {
        // Every buff's BeforeAttack runs, with no short-circuit, and the result is true if any
        // returned true.
        bool b = false;
        for (int i = 0; i < _buffList.Count; i++)
			if (_buffList[i].BeforeAttack(beHiter))
				b = true;
        return b;
    }

    public void AfterHit(Entity beHiter)
    {
        for (int i = 0; i < _buffList.Count; i++)
            _buffList[i].HitOther(beHiter);
    }

    public override void Execute()
    {
        base.Execute();

        for (int i = 0; i < _buffList.Count; i++)
        {
			_buffList[i].Execute();

            //持续性
            if (_buffList[i].KeepTime > 0)
            {
                _buffList[i].Timer += Time.deltaTime;

                if (_buffList[i].Timer > _buffList[i].KeepTime)
                {
                    Owner.CloseBuff(_buffList[i].BuffId);
                    i++;
                    continue;
                }
            }

            //周期性
            if (_buffList[i].TickTime > 0)
            {
                _buffList[i].Ticker += Time.deltaTime;

                if (_buffList[i].Ticker > _buffList[i].TickTime)
                {
                    // Subtracting TickTime keeps the overshoot, and at most one Tick runs per
                    // frame. For example, with TickTime 1 and Ticker reaching 1.03, Tick runs and
                    // Ticker becomes 0.03.
                    _buffList[i].Ticker -= _buffList[i].TickTime;
                    _buffList[i].Tick();
                }
            }
        }
	}

    /// <summary>
    /// 当前速度倍率。找出速度buff的影响倍率
    /// </summary>
    /// <returns></returns>
    public float GetCurrSpeed()
	{
        // Only the highest speed value above 1 and the lowest below 1 count. For example, speed
        // buffs of 150 and 50 give 1.5 × 0.5 = 0.75. A Vodka buff then makes it -0.75, and the
        // Slow item on an owner with Iffid 1 halves it.
        float maxSpeed = 1.0f, minSpeed = 1.0f, drunk = 1.0f, track = 1.0f;
		foreach (SuperBuff buff in _buffList)
		{
            if (buff is SpeedBuff)
            {
                float tmp = (buff as SpeedBuff)._moveSpeedValue / 100f;
                if (tmp > maxSpeed)
                    maxSpeed = tmp;
                if (tmp < minSpeed)
                    minSpeed = tmp;
            }
            if(buff is VodkaBuff)
            {
                drunk = -1;
            }
		}
        if(Owner.Iffid == 1 && ItemController.itemType == Cafe.GameEnum.ItemType.Slow)
        {
            track = 0.5f;
        }
        return maxSpeed * minSpeed * drunk * track;
	}

    public AudioClip GetWalkAudio()
    {
        // Returns the first active buff that has a walk clip, in activation order, or null.
        foreach (SuperBuff buff in _buffList)
        {
            if (buff.walkAudio != null)
            {
                return buff.walkAudio;
            }
        }
        return null;
    }

    /// <summary>
    /// Same check as Exist(BuffType).
    /// </summary>
    public bool HasBuff(BuffType type)
    {
        foreach (SuperBuff buff in _buffList)
        {
            if (buff.BuffId == type)
            {
                return true;
            }
        }
        return false;
    }
}
