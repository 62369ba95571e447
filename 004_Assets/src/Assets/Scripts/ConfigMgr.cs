/*
 * Loads a lesson's config file from streaming assets and opens the UI window that the file's first
 * line selects. The session, class and interaction ids must be set through the setters before
 * StartGame, because the load builds the file name from them. doInit caches the AudioSource on the
 * scene object named "video" in a static field, and SetBg mutes or unmutes it. The parsed lines
 * are kept in a static array and passed whole to the chosen window.
 */
using Cafe.Core;
using WelvaBex.Cfg.UI;
using WelvaBex.Managers.Base;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.SingletonMono;
using WelvaBex.Managers.UI;
using Landemex.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WelvaBex.Managers.Time
{
    public class ConfigMgr : MgrBase<ConfigMgr>
    {

        public int SessionId;
        public int ClassId;
        public int InteractionId;
        /// <summary>
        /// Lines of the last loaded config, split on CRLF; element 0 selects the window, and the
        /// whole array goes to that window's SetConfig.
        /// </summary>
        static string[] ConfigInfo;
        static AudioSource bgAudio;
        protected override void doInit()
        {
            base.doInit();
            // A GameObject named "video" must exist at init; otherwise Find returns null and the
            // GetComponent call throws.
            bgAudio = GameObject.Find("video").GetComponent<AudioSource>();
        }

        public static void SetBg(bool isPlay)
        {
            // Mutes by setting volume to 0 rather than stopping playback, so setting it back to 1
            // resumes at the current position.
            bgAudio.volume = isPlay ? 1 : 0;
        }


        public void SetSessionId(int Id)
        {
            SessionId = Id;
        }

        public void SetClassId(int Id)
        {
            ClassId = Id;
        }
        public void SetInteractionId(int Id)
        {
            InteractionId = Id;
        }

        /// <summary>
        /// Session and interaction always get a leading "0"; class gets one only below 10. Example:
        /// 1, 3, 2 gives "01"+"0"+"3"+"02" = "010302"; class 12 gives "011202".
        /// </summary>
        public string GetClassStr()
        {
            var result = "0" + SessionId;
            result += ClassId >= 10 ? string.Empty : "0";
            result += ClassId;
            result += "0" + InteractionId;
            return result;
        }

        public void StartGame()
        {
            // StartCoroutine runs LoadConfig up to its first yield right away, so the file name
            // uses the ids as they are at this call.
            StartCoroutine(LoadConfig());
        }
        


        IEnumerator LoadConfig()
        {
            // Unpadded name, e.g. ids 1, 3, 2 read "Config/Class/1_3_2.mcfg", unlike the
            // zero-padded GetClassStr form.
            string mapName = SessionId + "_" + ClassId + "_" + InteractionId;
            string PointDataPath = string.Format("{0}/{1}", Utility.streamingAssetsPath, "Config/Class/");
            // Reads the first package entry, so packageList must hold at least one item.
            var id = KidsGame.Client.Current.packageList[0].packageId;
            KidsGame.Client.Current.progressShow(id);
            string dataPath = PointDataPath + mapName + ".mcfg";
            WWW www = new WWW(dataPath);
            yield return www;
            if (www.isDone)
            {

                // Background audio is muted before any window opens, whichever case follows.
                SetBg(false);
                ConfigInfo = Cafe.Utility.SplitText<string>(FunctionExtra.GetNoBomText(www), "\r\n");
                // The first line must parse as an int or int.Parse throws; values 1 to 10 pick a
                // window and any other value opens nothing.
                switch (int.Parse(ConfigInfo[0]))
                {
                    case 1:
                        {
                            // Case 1 opens the audio window only through AudioPlay, after it
                            // rebuilds the track list.
                            StartCoroutine(AudioPlay());
                        }
                        break;
                    case 2:
                        SingletonMono<UIManager>.Current.ShowWindow<DrawPianoWindow>().SetConfig(ConfigInfo);
                        break;
                    case 3:
                        SingletonMono<UIManager>.Current.ShowWindow<PianoGameWindow>().SetConfig(ConfigInfo);
                        break;

                    case 4:
                        SingletonMono<UIManager>.Current.ShowWindow<TwelveSelectWindow>().SetConfig(ConfigInfo);
                        break;
                    case 5:
                        SingletonMono<UIManager>.Current.ShowWindow<TwelveSelectWindowTwo>().SetConfig(ConfigInfo);
                        break;
                    case 6:
                        SingletonMono<UIManager>.Current.ShowWindow<MusicScaleWindow>().SetConfig(ConfigInfo);
                        break;
                    case 7:
                        SingletonMono<UIManager>.Current.ShowWindow<MusicScaleUpWindow>().SetConfig(ConfigInfo);
                        break;
                    case 8:
                        SingletonMono<UIManager>.Current.ShowWindow<TwelveSelectWindowSix>().SetConfig(ConfigInfo);
                        break;
                    case 9:
                        SingletonMono<UIManager>.Current.ShowWindow<ClassVideoWindow>().SetConfig(ConfigInfo);
                        break;
                    case 10:
                        SingletonMono<UIManager>.Current.ShowWindow<PianoGameUpWindow>().SetConfig(ConfigInfo);
                        break;
                }
            }

        }


        /// <summary>
        /// WaitForSeconds(0) still yields, so the body runs on a later frame. courseList is indexed
        /// by ClassId - 1, so ClassId 1 reads the first course and ClassId 0 is out of range.
        /// </summary>
        IEnumerator AudioPlay()
        {
            yield return new WaitForSeconds(0);
            var classInfo = KidsGame.Client.Current.courseList[SingletonMono<ConfigMgr>.Current.ClassId - 1];
            KidsGame.Client.Current.courseMusic(classInfo.courseId);
            var audioList = KidsGame.Client.Current.musicList;
            AudioPlayWindow.allAudioList = new List<AudioModel>();
            foreach (var audio in audioList)
            {
                // Each track id string must parse as an int; the list is replaced, not appended
                // to, on every call.
                AudioPlayWindow.allAudioList.Add(new AudioModel(int.Parse(audio.id), audio.musicName, 300, audio.musicUrl));
            }
            SingletonMono<UIManager>.Current.ShowWindow<AudioPlayWindow>().SetConfig(ConfigInfo);
        }
    }
}
