/*
 * Caches audio clips by integer id and drops any entry that has gone unrequested for too long. A
 * miss loads the clip through ResManager, using a resource id built from the two fixed constants
 * plus the clip id. Each cached AudioUnit keeps an idle timer: ResroucesDying adds the caller's
 * delta to every timer, and a hit in GetAudio or GetAudioAysn resets that entry's timer to zero.
 * Eviction only happens when ResroucesDying is called regularly, for example once per frame.
 */
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Res;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class AudioClipPool
{
    /// <summary>
    /// The limit is strict: with delta 1 per call, a timer reaching 5 stays cached and is removed
    /// on the sixth call, when it reaches 6.
    /// </summary>
    private const int DyingTime = 5;
    private const int DirectoryId = 3;
    private const int PathId = 2;

    /// <summary>
    /// 资源库
    /// </summary>
    private readonly List<AudioUnit> _audioUnits;

    public AudioClipPool()
    {
        _audioUnits = new List<AudioUnit>();
    }

    public void ResroucesDying(float delta)
    {
        for (var i = 0; i < _audioUnits.Count; i++)
        {
            var u = _audioUnits[i];
            u.DyimgTimer += delta;
            if (u.DyimgTimer > DyingTime)
            {
                _audioUnits.Remove(u);
                // Removing shifts the next unit into slot i, so stepping back keeps that unit from
                // being skipped.
                i--;
            }
        }
    }

    /// <summary>
    /// 如果资源里面有该音频，则返回，否则 返回 NULL
    /// </summary>
    /// <param name="clipId"></param>
    /// <returns></returns>
    private AudioUnit GetAudioUnit(int clipId)
    {
        // Returns the first match, or null when the id is not cached.
        return _audioUnits.FirstOrDefault(p => p.Id == clipId);
    }


    /// <summary>
    /// 添加资源库中
    /// </summary>
    private AudioClip AppendAudio(int clipId)
    {
        var clip = ResManager.Current.LoadAsset(ResId.mk(DirectoryId, PathId, clipId)).LoadAudio();
        // A failed load is not cached, so the next request for the same id tries to load again.
        if (clip != null)
        {
            _audioUnits.Add(new AudioUnit(clipId, clip));
        }
        return clip;
    }

    /// <summary>
    /// 返回Audio实例
    /// </summary>
    /// <param name="clipId"></param>
    /// <returns></returns>
    public AudioClip GetAudio(int clipId)
    {
        var p = GetAudioUnit(clipId);
        if (p == null)
        {
            return AppendAudio(clipId);
        }
        // A hit restarts the idle countdown, so clips in steady use never expire.
        p.DyimgTimer = 0;
        return p.Clip;
    }

    /// <summary>
    /// On a hit the callback runs at once, before this method returns. On a miss it runs only if
    /// the asynchronous load yields a non-null asset, so a failed load never calls back.
    /// </summary>
    public void GetAudioAysn(int clipId, Action<AudioClip> callBack)
    {
        var p = GetAudioUnit(clipId);
        if (p == null)
        {
            var clip = ResManager.Current.LoadAsset(ResId.mk(DirectoryId, PathId, clipId)).LoadAudio();

            ResManager.Current.LoadAssetAsyn<AudioClip>(ResId.mk(DirectoryId, PathId, clipId), (asset) =>
            {
                if (asset != null)
                {
                    _audioUnits.Add(new AudioUnit(clipId, clip));
                    callBack(asset);
                }
            });
            return;
        }
        p.DyimgTimer = 0;
        callBack(p.Clip);
    }

    private class AudioUnit
    {
        public readonly int Id;
        public readonly AudioClip Clip;
        /// <summary>
        /// Time accumulated since the last hit, in the units of the delta passed to ResroucesDying.
        /// </summary>
        public float DyimgTimer;

        public AudioUnit(int id, AudioClip clip)
        {
            Id = id;
            Clip = clip;
        }
    }
}
