/*
 * Base for visual effects that are instantiated from a resource id, hidden until played, and then
 * hidden again after a timed lifetime. At creation, times measured from the effect's particle
 * systems and animators are stored. The object's name is also parsed to set a follow mode. Play
 * places and enables the object. Update counts an emitting phase and a fade phase, and keeps the
 * effect on a tracked transform where one is set. Deactive resets the timer and the tracking and
 * hides the object; subclasses can hook into it.
 */
using System;
using UnityEngine;
using WelvaBex.Managers.Res;

/// <summary>
/// 特效基础类。
/// </summary>
public class SuperEffect : MonoBehaviour
{
    public ResId ResId;
    private Transform _trackNode;
    private ParticleSystem[] _particleSystems;
    #region 特效生命周期管理。

    private float _effectKeepTime;
    private float _particleLifeTime;
    private float _timer;
    private bool _play;

    #endregion

    //特效的跟随类型
    enum FollowType
    {
        None,
        Unit,
        LeftHand,
        RightHand,
        RightFoot,
        LeftFoot,
    }

    private bool _followRotate;

    private FollowType _followType;

    /// <summary>
    /// Returns null when the asset or its prefab fails to load. Otherwise the new instance is set
    /// up and parented under the skill resource root.
    /// </summary>
    public static T CreateEffect<T>(ResId resId) where T : SuperEffect
    {
        var assetRes = WelvaBex.Managers.Res.ResManager.Current.LoadAsset(resId);
        if (assetRes != null)
        {
            var prefab = assetRes.LoadPrefab();
            if (prefab == null) return null;
            var instance = GameObject.Instantiate(prefab).AddComponent<T>();
            instance.ResId = resId;
            instance.SetParticleTime();
            instance.GetFollowInfoByName();
            instance.transform.SetParent(FightObjectManage.SkillResourceRoot);
            return instance;
        }
        return null;
    }

    /// <summary>
    /// The callback runs only when the load yields an object, so a failed load never calls it.
    /// </summary>
    public static void CreateEffect<T>(ResId resId, Action<T> callBack) where T : SuperEffect
    {
        ResManager.Current.InitializeAsyn(resId, assetRes =>
        {
            if (assetRes != null)
            {
                var instance = assetRes.AddComponent<T>();
                instance.ResId = resId;

                
                instance.SetParticleTime();
                instance.GetFollowInfoByName();
                instance.transform.SetParent(FightObjectManage.SkillResourceRoot);
                callBack.Invoke(instance);
            }
        });
    }

    public void Play(Vector3 pos, float yaw)
    {
        // Only yaw is applied; pitch and roll are reset to zero.
        transform.eulerAngles = new Vector3(0, yaw, 0);
        transform.position = pos;
        Play();
    }

    public void Play(Vector3 pos, Vector3 dir)
    {
        // The direction is flattened onto the ground plane before its yaw is measured against
        // world forward.
        dir.y = 0;
        var yaw = UtilityTool.AngleCount(dir, Vector3.forward);
        Play(pos, yaw);
    }

    public void Play(Transform tran)
    {
        if (tran != null)
        {
            Play(tran.position, tran.eulerAngles.y);
        }
    }

    public void Play(Entity caster)
    {
        Vector3 offset = Vector3.zero;
        if (caster == null)
            return;
        switch (_followType)
        {
            case FollowType.Unit:
                // Unit mode sets _trackNode, so Extend keeps the effect on the caster after it is
                // placed.
                _trackNode = caster.transform;
                break;
            case FollowType.RightHand:
                // The hand offset mirrors on x with facing: +0.4 when faceto is true, -0.4
                // otherwise.
                offset = new Vector3(caster.faceto ? 0.4f : -0.4f, 0.4f, 0);
                break;
            case FollowType.LeftFoot:
                break;
            default:
                break;
        }
        Play(caster.transform.position + offset, caster.transform.eulerAngles.y);
    }

    public void Recovery()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// 指令特效停止发射粒子，但由于拖尾，碰撞等原因，会延长特效生命周期。
    /// </summary>
    public void StopEmit()
    {
        foreach (var ps in _particleSystems)
        {
            if (ps != null)
            {
                ps.Stop();
            }
        }
        // The timer restarts so the fade phase in Timing counts from the moment emission stopped.
        _timer = 0;
        _play = false;
    }

    protected virtual void Extend()
    {
        if (_trackNode != null)
        {
            transform.position = _trackNode.position;
            if (_followRotate)
                transform.rotation = _trackNode.rotation;
        }
    }


    /// <summary>
    /// Two phases. While playing, the timer runs up to _effectKeepTime and then StopEmit is called.
    /// After that it runs up to _particleLifeTime and the effect is deactivated. With keep 3.5 s
    /// and lifetime 1 s, emission stops at about 3.5 s and the object hides about 1 s later.
    /// </summary>
    protected void Timing()
    {
        if (_play)
        {
            if (_timer > _effectKeepTime)
            {
                StopEmit();
            }
            else
            {
                _timer += Time.deltaTime;
            }
        }
        else
        {
            if (_timer > _particleLifeTime)
            {
                Deactive();
            }
            else
            {
                _timer += Time.deltaTime;
            }
        }
    }

    public virtual void Deactive()
    {
        _timer = 0;
        _trackNode = null;
        gameObject.SetActive(false);
    }

    protected virtual void Play()
    {
        _play = true;
        _timer = 0;
        // Turning an active object off before on gives a reused effect a fresh enable.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
    }
   
    void Update()
    {
        Timing();
        Extend();
    }

    void SetParticleTime()
    {
        _particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        var animators = gameObject.GetComponentsInChildren<Animator>();
        #region 检测特效的生命周期可以长。
        float stopTime = 0;
        float maxPlayTime = 0;
        bool infinity = false;
        foreach (var animator in animators)
        {
            AnimatorClipInfo[] ac = animator.GetCurrentAnimatorClipInfo(0);
            foreach (var item in ac)
            {
                var time = item.clip.length;
                if (maxPlayTime < time)
                {
                    maxPlayTime = time;
                }
            }   
        }
        foreach (ParticleSystem particleSystem in _particleSystems)
        {
            // Systems whose renderer is disabled are ignored for all timings.
            if (!particleSystem.GetComponent<Renderer>().enabled)
            {
                continue;
            }
            if (particleSystem.loop)
            {
                infinity = true;
            }
            if (particleSystem.startLifetime > stopTime)
            {
                stopTime = particleSystem.startLifetime;
            }
            if (!infinity)
            {
                // Example: lifetime 1, delay 0.5, emission rate 10 and duration 2 give 3.5 s for
                // this system; a rate of 0.1 or less leaves the duration out, giving 1.5 s.
                var time = particleSystem.startLifetime + particleSystem.startDelay;
                if (particleSystem.emission.rate.constant > 0.1f)
                    time += particleSystem.duration;
                if (time > maxPlayTime)
                {
                    maxPlayTime = time;
                }
            }
        }

        // A looping system gives a keep time of 99999 s, which overrides every measured time.
        if (infinity)
        {
            _particleLifeTime = 0;
            _effectKeepTime = 99999f;
        }
        else
        {
            _particleLifeTime = stopTime;
            _effectKeepTime = maxPlayTime;
        }
        #endregion
        // A newly created effect stays hidden until Play is called.
        gameObject.SetActive(false);

    }

    void GetFollowInfoByName()
    {
        string value = gameObject.name;
        int x = value.LastIndexOf('_');
        if (x == -1)
            return;
        int y = value.IndexOf('(');
        if (y == -1) y = value.Length - 1;
        // Takes the text between the last '_' and the first '('. For "fx_rh(Clone)" that is "rh".
        value = value.Substring(x + 1, y - x - 1).ToLower();
        // Any 'o' in the suffix turns on rotation following. Of the follow modes, "rh" is tested
        // first, then "lh", then "f".
        if (value.Contains("o"))
            _followRotate = true;
        if (value.Contains("rh"))
        {
            _followType = FollowType.RightHand;
        }
        else if (value.Contains("lh"))
        {
            _followType = FollowType.LeftHand;
        }
        else if (value.Contains("f"))
        {
            _followType = FollowType.Unit;
        } 
        
    }
}
