/*
 * Plays positional sound effects for the object this component sits on. Skill sounds come from
 * WSkillPrototype strings, which are split on ';' into ResIds and sent with the object's position
 * to the shared AudioMgr. Character voice lines pick a resource id from sex and level, some behind
 * a UtilityTool.GetRange check. NPC sounds come from NpcPrototype fields. The PlayOneTime paths
 * instead get an AudioClip and play it through the local AudioPlayer, at a volume that falls
 * linearly with distance from the current player.
 */
using System;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Res;
using UnityEngine;

public class AudioComponent : MonoBehaviour
{
    /// <summary>
    /// Must be assigned. The private PlayOneTime sets its volume and loop flag and plays clips
    /// through it.
    /// </summary>
    public AudioSource AudioPlayer;
    /// <summary>
    /// Passed as the third argument to AudioMgr.PlayAudioByPass by PlayByPass and the one-argument
    /// PlayAudioByPass. The skill hit and miss methods pass their isPlayer argument instead.
    /// </summary>
    public bool IsPrior = false;

    void Awake()
    {
    }

    public void PlaySkillHitSound(int skillId, int index, bool isPlayer)
    {
        WSkillPrototype prototype = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)skillId);
        if (prototype == null)
            return;
        string soundKey = prototype.SoundHit;
        // index picks one of the semicolon-separated ids. An index out of range falls back to the
        // first id, and an empty list plays nothing. For example, "a;b" with index 3 plays a.
        ResId[] skillSoundHitKeys = ResId.ResIdSplit(soundKey, ';');
        // 攻击音效
        if(skillSoundHitKeys.Length > index)
            PlayAudioByPass(skillSoundHitKeys[index], isPlayer);
        else if(skillSoundHitKeys.Length > 0)
            PlayAudioByPass(skillSoundHitKeys[0], isPlayer);
    }

    public void PlaySkillMiss(int skillId, int index, bool isPlayer)
    {
        WSkillPrototype prototype = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)skillId);
        if (prototype == null)
            return;
        string soundKey = prototype.SoundMiss;
        // Same selection as the hit sound, but read from SoundMiss.
        ResId[] skillSoundHitKeys = ResId.ResIdSplit(soundKey, ';');
        // 攻击音效
        if (skillSoundHitKeys.Length > index)
            PlayAudioByPass(skillSoundHitKeys[index], isPlayer);
        else if (skillSoundHitKeys.Length > 0)
            PlayAudioByPass(skillSoundHitKeys[0], isPlayer);
    }

    public void PlaySkillCastSound(int skillId)
    {
        WSkillPrototype prototype = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)skillId);
        if (prototype == null)
            return;
        // Unlike the hit and miss sounds, every id in EventSound is played at once.
        ResId[] arr = ResId.ResIdSplit(prototype.EventSound, ';');
        foreach(var item in arr)
            PlayAudioByPass(item);
    }
    
    /// <summary>
    /// 播放提示音
    /// </summary>
    /// <param name="audioId"></param>
    public void PlayOneTime(uint audioId)
    {
        // An id of 0 means no sound. The clip is fetched asynchronously from the pool, and the
        // callback plays it with the distance-based volume.
        if (audioId == 0) return;

        ObjectPoolManage.Instance.AudioClipPool.GetAudioAysn((int)audioId, (audioClip) =>
        {
            PlayOneTime(audioClip);
        });
    }
    
    /// <summary>
    /// 按人按次播放音效
    /// </summary>
    /// <param name="SecondId"></param>
    /// <param name="ThirdId"></param>
    public void PlayByPass(int SecondId, int ThirdId)
    {
        // A third part of 0 means no sound. Otherwise the id is built with its first part fixed at
        // 3 and played at this object's position.
        if (ThirdId == 0)
        {
            return;
        }
        ResId id = ResId.mk(3, SecondId, ThirdId);
        SingletonMono<AudioMgr>.Current.PlayAudioByPass(id, transform.position, IsPrior);
    }
    /// <summary>
    /// 按人按次播放音效
    /// </summary>
    /// <param name="assetId"></param>
    /// <param name="audioId"></param>
    public void PlayOneTime(int assetId, int audioId)
    {
        if (audioId == 0) return;
        ResId resId = ResId.mk(3, assetId, audioId);
        // Loads the clip synchronously, and a null clip is skipped. Unlike the uint overload, this
        // never touches the async pool.
        AudioClip clip = SingletonMono<ResManager>.Current.LoadAsset(resId).LoadAudio();
        if (clip != null)
        {
            PlayOneTime(clip);
        }
    }
    
    public void PlayHitSound(Character character)
    {
        // Plays nothing unless UtilityTool.GetRange(20) returns true. The two sex checks are
        // separate, so a sex value matching neither plays nothing. Level below 50 picks a
        // different id.
        if (!UtilityTool.GetRange(20)) return;
        Cafe.Model.RoleAttrEntry roleAttr = character.gameUnit.Attr;
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Boy)
        {
            if (roleAttr.Level < 50) { PlayByPass(4, 1008); }
            else { PlayByPass(4, 1006); }
        }
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Girl)
        {
            if (roleAttr.Level < 50) { PlayByPass(4, 2008); }
            else { PlayByPass(4, 2006); }
        }

    }
    public void PlayAttSound(Character character, int range)
    {
        if (!UtilityTool.GetRange(range)) return;
        Cafe.Model.RoleAttrEntry roleAttr = character.gameUnit.Attr;
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Boy)
        {
            // The integer Random.Range excludes its upper bound, so the index is 0, 1 or 2, and
            // the arrays need at least three entries.
            PlayByPass(4, GameDefine.S_M_Att[(UnityEngine.Random.Range(0, 3))]);
        }
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Girl)
        {
            PlayByPass(4, GameDefine.S_WM_Att[(UnityEngine.Random.Range(0, 3))]);
        }
    }
    public void PlayDieSound(Character character)
    {
        Cafe.Model.RoleAttrEntry roleAttr = character.gameUnit.Attr;
        if (UtilityTool.GetRange(100))
        {
            if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Boy)
            {
                if (roleAttr.Level < 50) { PlayByPass(4, 1009); }
                else { PlayByPass(4, 1007); }
            }
            if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Girl)
            {
                if (roleAttr.Level < 50) { PlayByPass(4, 2009); }
                else { PlayByPass(4, 2007); }
            }
        }
        // The delayed sound is queued even when the GetRange(100) check above fails.
        AddQteSoundTask(character, (int)roleAttr.Sex);
    }

    private void AddQteSoundTask(Character character, int sex)
    {
        // Runs after 2.3 s through the character's DelayTaskQueue. Here any sex other than Boy
        // plays the Girl id, whereas PlayFellSound plays nothing for such values.
        character.DelayTaskQueue.Append(new DelayTask()
        {
            DelayTime = 2.3f,
            Context = () =>
                {
                    if (sex == (int)Cafe.GameEnum.RoleSex.Boy)
                    { PlayByPass(4, 1010); }
                    else { PlayByPass(4, 2010); }
                }
        });
    }

    public void PlayFellSound(Character character)
    {
        Cafe.Model.RoleAttrEntry roleAttr = character.gameUnit.Attr;
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Boy) { PlayByPass(4, 1010); }
        if (roleAttr.Sex == (uint)Cafe.GameEnum.RoleSex.Girl) { PlayByPass(4, 2010); }
    }

    private void PlayOneTime(AudioClip clip)
    {
        if (clip == null || Player.Current == null || gameObject == null)
            return;
        float distance = Vector3.Distance(Player.Current.gameObject.transform.position, gameObject.transform.position);
        // Volume falls linearly to 0 at a distance of 16 units. For example, a distance of 4 gives
        // 0.75, and any distance beyond 16 gives a negative value, so nothing plays.
        float volume = 1 - distance / 16;
        if (volume < 0)
            return;
        AudioPlayer.volume = volume;
        // PlayOneShot lets several clips overlap on the same source, and loop is cleared first.
        AudioPlayer.loop = false;
        AudioPlayer.PlayOneShot(clip);
    }

    public void NpcSoundPlay(NpcPrototype.ID id,NpcSound SoundType)
    {
        NpcPrototype proto = NpcSystem.Current.GetNpcProto(id);
        if (proto == null)
            return;
        // soundId stays Empty for a sound type not listed below, and an Empty id is not sent to
        // AudioMgr.
        ResId soundId = ResId.Empty;
       switch (SoundType)
        {
            case NpcSound.BirthSound:
                soundId = ResId.Parse(proto.BirthSound);
                break;
            case NpcSound.DeathSound:
                soundId = ResId.Parse(proto.DeathSound);
                break;
            case NpcSound.AttackSound:
                soundId = ResId.Parse(proto.AttackSound);
                break;
            case NpcSound.HitSound:
                soundId = ResId.Parse(proto.HitSound);
                break;
            case NpcSound.IdleSound:
                soundId = ResId.Parse(proto.IdleSound);
                break;
            default: break;
        }
       if(soundId != ResId.Empty)
       {
           // NPC sounds always pass false as the third argument, ignoring IsPrior.
           SingletonMono<AudioMgr>.Current.PlayAudioByPass(soundId, transform.position, false);
       }
    }

    #region 音效池调用

    /// <summary>
    /// 按ID播放音效，并传入位置判断距离（暂无此功能，不予考虑）
    /// </summary>
    /// <param name="id"></param>
    void PlayAudioByPass(ResId id)
    {
        // Uses the component's IsPrior. The overload below uses the caller's isPlayer instead.
        SingletonMono<AudioMgr>.Current.PlayAudioByPass(id, gameObject.transform.position, IsPrior);
    }
    void PlayAudioByPass(ResId id, bool isPlayer)
    {
        SingletonMono<AudioMgr>.Current.PlayAudioByPass(id, gameObject.transform.position, isPlayer);
    }

    #endregion
}
