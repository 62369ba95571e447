/*
 * Manages game audio through three AudioSources under an AudioRoot child (background, chat voice
 * and scene sound) plus a list of AudioPass channels driven every frame. Two on/off settings
 * persist in LocalSOMgr: their setters save the new value and mute the matching sources, and
 * doInit restores them or writes a default of on. Play calls check the matching flag first and
 * load clips through ResManager. PlayAudioByPass groups clips by a pass id so each group shares
 * one AudioPass. doInit must run before any setter or play call, since those use the sources it
 * creates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WelvaBex.Managers.Audio
{
    //音频管理器
    public class AudioMgr : Base.MgrBase<AudioMgr>
    {

        private bool m_otherMusicOn;
        //游戏音效
        public bool OtherMusicOn
        {
            get { return m_otherMusicOn; }
            set
            {
                // Only a real change saves and updates mute; setting the current value again does
                // nothing.
                if (m_otherMusicOn != value)
                {
                    m_otherMusicOn = value;
                    Singleton<LocalSO.LocalSOMgr>.Current.SetBool("SettingSO.OtherMusicKey", m_otherMusicOn);
                    Singleton<LocalSO.LocalSOMgr>.Current.Save();
                   
                    // This flag mutes both the chat and scene sources; background music has its
                    // own flag.
                    m_chokeAudio.mute = !m_otherMusicOn;
                    m_sceneAudio.mute = !m_otherMusicOn;
                    if (!m_otherMusicOn)
                    {
                    }
                }
            }
        }


        public GameObject getAudioPool()
        {
            return m_audioPoolRoot;
        }


        private bool m_bgMusicOn;

        //游戏背景音乐
        public bool BgMusicOn
        {
            get { return m_bgMusicOn; }
            set
            {
                if (m_bgMusicOn != value)
                {
                    m_bgMusicOn = value;
                    Singleton<LocalSO.LocalSOMgr>.Current.SetBool("SettingSO.BgMusicKey", m_bgMusicOn);
                    Singleton<LocalSO.LocalSOMgr>.Current.Save();

                    m_bgAudio.mute = !m_bgMusicOn;
                }
            }
        }

        protected override void doInit()
        {
            base.doInit();

            

            m_audioRoot = new GameObject("AudioRoot");
            m_audioRoot.transform.SetParent(transform, false);

            m_audioPoolRoot = new GameObject("AudioPoolRoot");
            m_audioPoolRoot.transform.SetParent(transform, false);

            m_bgAudio = createAudioSource("BgAudio");
            m_chokeAudio = createAudioSource("ChokeAudio");
            m_sceneAudio = createAudioSource("SceneAudio");

            SetBgAudioVolume();

            // A stored value goes into the field without the setter, so nothing is saved again.
            // With no stored key, the setter writes true, saves it and unmutes the sources.
            if (Singleton<LocalSO.LocalSOMgr>.Current.HasKey("SettingSO.OtherMusicKey"))
                m_otherMusicOn = Singleton<LocalSO.LocalSOMgr>.Current.GetBool("SettingSO.OtherMusicKey");
            else
                OtherMusicOn = true;

            if (Singleton<LocalSO.LocalSOMgr>.Current.HasKey("SettingSO.BgMusicKey"))
                m_bgMusicOn = Singleton<LocalSO.LocalSOMgr>.Current.GetInt("SettingSO.BgMusicKey") == 1;
            else
                BgMusicOn = true;



            // The listener field is static, so only the first manager to initialize adds an
            // AudioListener; later ones keep the stored reference.
            if (audio == null)
            {
                audio = this.gameObject.AddComponent<AudioListener>();
            }
        }

        private AudioSource createAudioSource(string audioName)
        {
            GameObject go = new GameObject(audioName);
            // worldPositionStays false keeps each source at the root's local origin.
            go.transform.SetParent(m_audioRoot.transform, false);
            AudioSource audioSource = go.AddComponent<AudioSource>();
            return audioSource;
        }

        //聊天
        public void PlayChokeAudio(Res.ResId audioId)
        {
            if (!m_otherMusicOn) { return; }

            // A chat clip that is still playing blocks a new one instead of being cut off.
            if (m_chokeAudio.isPlaying) { return; }

            AudioClip audioClip = SingletonMono<Res.ResManager>.Current.LoadAsset(audioId).LoadAudio();
            m_chokeAudio.clip = audioClip;

            m_chokeAudio.Play();
        }


        //战斗场景背景音乐
        public void PlayBgMusicBF(Res.ResId audioId)
        {
            if (!m_bgMusicOn) { return; }
           

            AudioClip audioClip = SingletonMono<Res.ResManager>.Current.LoadAsset(audioId).LoadAudio();
            // A clip that fails to load leaves the current music untouched. A loaded one loops at
            // 0.5, replacing the volume that SetBgAudioVolume set.
            if (audioClip == null) { return; }
            m_bgAudio.clip = audioClip;
            m_bgAudio.loop = true;
            m_bgAudio.volume = 0.5f;

            m_bgAudio.Play();
        }
        //非战斗场景背景音乐2
        public void PlayBgMusic(Res.ResId audioId)
        {
            if (!m_bgMusicOn) { return; }
        }

        public void SetBgAudioVolume()
        {
            // The session value is halved, so 1 gives 0.5.
            m_bgAudio.volume = Singleton<Login.Session>.Current.BgAudio / 2f;           
        }


        /// <summary>
        /// 播放场景音效
        /// </summary>
        public void PlaySceneAudio(Res.ResId audioId)
        {
            if (!m_otherMusicOn) { return; }
            AudioClip audioClip = SingletonMono<Res.ResManager>.Current.LoadAsset(audioId).LoadAudio();
        }


        /// <summary>
        /// 播放UI音效
        /// </summary>
        public void PlayUIAudio(Res.ResId audioId)
        {
            PlaySceneAudio(audioId);
        }



        //停止所有音乐
        public void StopAllMusic()
        {
            m_bgAudio.Stop();
            m_chokeAudio.Stop();
            m_sceneAudio.Stop();
        }

        void setSoundVolume()
        {
        }

        /// <summary>
        /// 播放音效(通用)
        /// </summary>
        /// <param name="audioId">音效ID</param>
        public void PlayAudioByPass(Res.ResId audioId) { PlayAudioByPass(audioId, new Vector3(0, 0, 0),false); }

        /// <summary>
        /// 播放音效(通用)
        /// </summary>
        /// <param name="audioId">音效ID</param>
        /// <param name="isPlayer">是否玩家</param>
        public void PlayAudioByPass(Res.ResId audioId, bool isPlayer) { PlayAudioByPass(audioId, new Vector3(0, 0, 0), isPlayer); }

        /// <summary>
        /// 播放音效(通用)
        /// </summary>
        /// <param name="audioId">音效ID</param>
        /// <param name="pos">坐标</param>
        public void PlayAudioByPass(Res.ResId audioId, Vector3 pos, bool isPlayer)
        {
            if (audioId != Res.ResId.Empty)
            {
                AudioPass pass;
                float Volume = 1.0f;
                int passId = GetPassId(audioId);
                // There is one AudioPass per pass id: the first clip for a new id creates
                // AudioPass(passId, 1, 5), and later clips reuse it.
                int count = passList.Count(p => p.passId == passId);
                if (count == 0)
                {
                    pass = new AudioPass(passId, 1, 5);
                    passList.Add(pass);
                }
                else
                {
                    pass = passList.FirstOrDefault(p => p.passId == passId);
                }

                // The clip arrives in a later callback. Volume is 1 in this method, so each loaded
                // clip goes to pass.Play.
                SingletonMono<Res.ResManager>.Current.LoadAssetAsyn<AudioClip>(
                    audioId,
                    delegate(AudioClip audioClip)
                    {
                        if (Volume > 0f)
                        {
                            pass.Play(audioClip, Volume);
                        }
                    });
            }
        }


        void Update()
        {
            foreach (var item in passList)
            {
                // Each pass's Execute runs once per frame in list order. Passes are only added, so
                // the list holds one entry per pass id seen.
                item.Execute();
            }
        }


        public int GetPassId(Res.ResId audioId)
        {
            // SecondId 2 and 13 get a separate negative pass per ThirdId, so SecondId 2 with
            // ThirdId 7 gives -(2 * 100000 + 7) = -200007. Any other SecondId shares one pass per
            // category, numbered by SecondId.
            if (audioId.SecondId == 2 || audioId.SecondId == 13)
            {
                return (audioId.SecondId * 100000 + audioId.ThirdId) * -1;
            }
            return audioId.SecondId;
        }

        /// <summary>
        /// 根据坐标获取音量
        /// </summary>
        /// <param name="pos">坐标</param>
        /// <returns>音量</returns>
        private float getVolume(Vector3 pos) 
        {
            return 1f;
        }

        #region 私有字段

        GameObject m_audioRoot;
        GameObject m_audioPoolRoot;
        static AudioListener audio = null;

        /// <summary>
        /// logo界面背景音乐
        /// </summary>
        AudioSource m_bgAudio;

        /// <summary>
        /// 聊天语音
        /// </summary>
        AudioSource m_chokeAudio;

        /// <summary>
        /// 其他音频
        /// </summary>
        AudioSource m_sceneAudio;
        private float SoundVolume = 1;

        List<AudioPass> passList = new List<AudioPass>();

        #endregion

    }
}
