/*
 * Lists every entry of the shared static allAudioList as buttons, plays the chosen track through
 * the window's AudioSource, and shows progress on a slider and two time labels. SetConfig resets
 * the state, builds the list, wires the control buttons and starts track 0. PlayAudio loads a clip
 * in a coroutine whose callback calls Play. Each frame, update spins an indicator, refreshes the
 * slider and time, marks a track as heard near its end and moves on to the next one. When every
 * entry is marked heard and the course's point1 value is 0, a result prefab appears and playback
 * stops; its Clear callback resets the flags.
 */
using KidsGame;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Landemex.UI
{
    public class AudioPlayWindow : UIBaseWindow
    {

        public GameObject AudioList;
        /// <summary>
        /// SetAudioList, PlayAudio and update all index into this list, so it has to be assigned
        /// before SetConfig runs.
        /// </summary>
        public static List<AudioModel> allAudioList;//所有音频列表
        public List<AudioModel> audioList;//当前测试语音列表

        /// <summary>
        /// Index into allAudioList of the last requested track; -1 means none, which lets
        /// PlayAudio(0) pass its same-index check.
        /// </summary>
        private int audioIndex;//语音id
        private AudioModel currAudioModel;
        private Dictionary<int, Button> buttonList = new Dictionary<int, Button>();
        private List<GameObject> audioButton = new List<GameObject>();
        private AudioSource audio;
        private Text time1;
        private Text time2;
        private Button left, right, play, stop;
        private Button returnBtn;
        private Transform RunObj;
        private Slider slider;
        private bool isPlay = false;
        /// <summary>
        /// Set to the same value as audioIndex in PlayAudio; SetTime uses it to find the model and
        /// list button to update.
        /// </summary>
        private int currId;

        private AudioLoad audioLoad;

        public AudioPlayWindow() : base() { }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(ModuleId.MULTIPLAY, 2, 4));
        }

        protected override void initUI()
        {
            base.initUI();
            AudioList = window.GetObjByPath("r/l/Scroll View/Viewport/Content");
            time1 = window.GetObjByPath("l/Slider/time").GetComponent<Text>();
            time2 = window.GetObjByPath("l/Slider/endTime").GetComponent<Text>();
            left = window.GetObjByPath("l/ButtonList/l").GetComponent<Button>();
            right = window.GetObjByPath("l/ButtonList/r").GetComponent<Button>();
            play = window.GetObjByPath("l/ButtonList/p").GetComponent<Button>();
            stop = window.GetObjByPath("l/ButtonList/s").GetComponent<Button>();
            RunObj = window.GetObjByPath("l/Run").transform;
            slider = window.GetObjByPath("l/Slider").GetComponent<Slider>();
            // update also writes slider.value while playing, which raises this event, so
            // ChangeAudio has to tolerate small differences.
            slider.onValueChanged.AddListener(ChangeAudio);
            returnBtn = window.GetObjByPath("l/return").GetComponent<Button>();

            audio = window.GetComponent<AudioSource>();
            audioLoad = new AudioLoad();
        }


        protected override void onOpen()
        {
            base.onOpen();
        }

        /// <summary>
        /// Maps the slider fraction onto the model's length in seconds and seeks only when the
        /// target is more than 1 s ahead or anywhere behind; e.g. time 120 and value 0.5 give 60,
        /// so from 59.5 nothing happens, but from 30 or 61 it seeks to 60.
        /// </summary>
        public void ChangeAudio(float value)
        {
            if (currAudioModel != null && audio != null)
            {
                float length = currAudioModel.time * value;
                if (length - audio.time > 1 || length < audio.time)
                {
                    audio.time = length;
                }
            }
        }

        private void SetAudioList()
        {
            AudioList.transform.ClearChild();
            audioButton.Clear();

            for (int i = 0; i < allAudioList.Count; i++)
            {
                // Builds one button per entry in allAudioList, in list order.
                var obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 1)));

                obj.transform.Find("Name").GetComponent<Text>().text = allAudioList[i].name;
                // The duration label stays blank until SetTime fills it in once the clip has
                // loaded.
                obj.transform.Find("Image").GetComponentInChildren<Text>().text = string.Empty;

                // Copies the index so each click handler keeps its own value instead of sharing
                // the loop variable.
                int valus = i;
                obj.transform.GetComponent<Button>().onClick.AddListener(() => { PlayAudio(valus, allAudioList[valus].url); });

                AudioList.transform.AddChildAndReset(obj);
                audioButton.Add(obj);
            }
        }



        private void PlayAudio(int id)
        {
            PlayAudio(id, allAudioList[id].url);
        }

        /// <summary>
        /// 播放音频
        /// </summary>
        /// <param name="id"></param>
        private void PlayAudio(int id, string url)
        {
            // Selecting the current index again does nothing, so clicking the playing entry won't
            // restart it; Stop and SetConfig set audioIndex to -1 so the track can be started
            // again.
            if (audioIndex == id)
            {
                return;
            }
            audioIndex = id;
            currAudioModel = allAudioList[id];


            // Provisional duration from the model, without zero padding (125 shows "2:5"), until
            // SetTime replaces it.
            time2.text = (allAudioList[id].time / 60) + ":" + (allAudioList[id].time % 60);
            for (int i = 0; i < audioButton.Count; i++)
            {
                // Highlights the selected entry in red and sets all the others to white.
                audioButton[i].transform.Find("Name").GetComponent<Text>().color = i == id ? Color.red : Color.white;
            }
            currId = id;
            isPlay = false;

            // The coroutine runs on the window, so Stop's StopAllCoroutines also cancels a load
            // still in progress; on success it rewinds to 0 and plays.
            window.StartCoroutine(audioLoad.loadAudio(() => { audio.time = 0; Play(); }, audio, url));
        }

        /// <summary>
        /// Serves both as the load callback and as the play button's handler; it saves the position
        /// before Play and restores it afterwards, so resuming after Pause continues from the same
        /// spot.
        /// </summary>
        private void Play()
        {
            if (audio.clip != null)
            {
                float resumeTime = audio.time;
                audio.Play();
                audio.time = resumeTime;
                audio.loop = false;
                isPlay = true;
                // The clip's real length, floored, replaces the model's stored time.
                SetTime(Mathf.FloorToInt(audio.clip.length));
                play.gameObject.SetActive(false);
                stop.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Writes the seconds back into the model, then formats them: 75 gives "01:15" in time2 and
        /// "1分15秒" on the list entry.
        /// </summary>
        private void SetTime(int time)
        {

            allAudioList[currId].time = time;
            int min = time / 60;
            int second = time % 60;

            time2.text = (min > 9 ? string.Empty : "0") + min + ":" + (second > 9 ? string.Empty : "0") + second;

            audioButton[currId].transform.Find("Image").GetComponentInChildren<Text>().text = (allAudioList[currId].time / 60) +
                "分" + (allAudioList[currId].time % 60) + "秒";
        }

        //停止播放
        private void Stop()
        {
            audio.Stop();
            window.StopAllCoroutines();
            // With the clip cleared, Play and Pause do nothing until a new clip loads.
            audio.clip = null;
            isPlay = false;
            play.gameObject.SetActive(true);
            stop.gameObject.SetActive(false);
            audioIndex = -1;
        }

        /// <summary>
        /// Keeps the clip and its position so a later Play resumes from there.
        /// </summary>
        private void Pause()
        {
            if (audio.clip != null)
            {
                audio.Pause();
                isPlay = false;
                play.gameObject.SetActive(true);
                stop.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        private void MakeButton()
        {
            // Clears the four control buttons first so each has a single handler even when setup
            // runs more than once.
            left.onClick.RemoveAllListeners();
            right.onClick.RemoveAllListeners();
            play.onClick.RemoveAllListeners();
            stop.onClick.RemoveAllListeners();

            left.onClick.AddListener(Previous);
            right.onClick.AddListener(Next);
            play.onClick.AddListener(Play);
            stop.onClick.AddListener(Pause);
            returnBtn.onClick.AddListener(ReturnSession);
        }

        private void ReturnSession()
        {
            Stop();
            SingletonMono<UIManager>.Current.ShowWindow<SelectItemWindow>();
        }

        /// <summary>
        /// Wraps from the last index to 0; from -1 it also gives 0.
        /// </summary>
        private void Next()
        {
            PlayAudio(audioIndex == allAudioList.Count - 1 ? 0 : audioIndex + 1);
        }
        /// <summary>
        /// Wraps from 0 to the last index.
        /// </summary>
        private void Previous()
        {
            PlayAudio(audioIndex == 0 ? allAudioList.Count - 1 : audioIndex - 1);
        }

        protected override void update()
        {
            if (isPlay)
            {
                // Turns the indicator at 30 degrees per second.
                RunObj.transform.localEulerAngles = RunObj.transform.localEulerAngles + new Vector3(0, 0, 30 * Time.deltaTime);
                // Skips refreshing the labels while the mouse button is held, so dragging the
                // slider isn't overwritten.
                if (!Input.GetMouseButton(0))
                {
                    int intTime = Mathf.RoundToInt(audio.time);
                    time1.text = (intTime / 60 > 9 ? string.Empty : "0") + intTime / 60 + ":" + (intTime % 60 > 9 ? string.Empty : "0") + intTime % 60;
                    slider.value = (float)intTime / currAudioModel.time;

                    // Within the last second, each entry is marked heard once, and only while the
                    // current course's point1 parses to 0.
                    if (currAudioModel.time - audio.time <= 1 && !allAudioList[audioIndex].isPlay && int.Parse(Client.Current.courseList[ConfigMgr.Current.ClassId - 1].point1) == 0)
                    {
                        allAudioList[audioIndex].isPlay = true;
                        bool b = true;
                        foreach (var a in allAudioList)
                        {
                            if (!a.isPlay)
                            {
                                b = false;
                            }
                        }
                        // Once every entry is marked heard, shows the result prefab under this
                        // window, hands it Clear as its callback, and stops.
                        if (b)
                        {
                            var prefada = ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 1, 16));
                            var obja = Object.Instantiate(prefada);
                            transform.AddChildAndReset(obja);

                            obja.AddComponent<MusicWinInfo>().SetInfo(Clear);
                            Stop();
                        }
                    }
                }
                // Within the last second, the next track is requested, wrapping to 0 after the
                // last.
                if (currAudioModel.time - audio.time <= 1)
                {
                    Next();
                }
            }
        }

        /// <summary>
        /// The string array isn't read; this resets the selection, labels and stop button, then
        /// rebuilds and starts at track 0.
        /// </summary>
        public override void SetConfig(string[] str)
        {
            audioIndex = -1;

            slider.value = 0;
            time1.text = string.Empty;
            time2.text = string.Empty;

            stop.gameObject.SetActive(false);

            SetAudioList();
            MakeButton();
            PlayAudio(0);
        }

        /// <summary>
        /// Clears every heard flag so tracks can be counted again, then requests track 0.
        /// </summary>
        private void Clear()
        {
            foreach (var audio in allAudioList)
            {
                audio.isPlay = false;
            }
            PlayAudio(0);
        }
    }
}

/// <summary>
/// Describes one track; time is in seconds, as the /60 and %60 formatting shows.
/// </summary>
public class AudioModel
{
    public int resId;//资源id
    public string name;//名字
    public int time;//时间
    public string url;//音频url
    public bool isPlay;//是否测试

    public AudioModel(int _id, string _name, int _time)
    {
        resId = _id;
        name = _name;
        time = _time;
    }

    public AudioModel(int _id, string _name, int _time, string _url)
    {
        resId = _id;
        name = _name;
        time = _time;
        url = _url;
    }

    /// <summary>
    /// Parses "id,name,time"; any other field count leaves the defaults, url is never set here, and
    /// int.Parse throws on non-numeric fields.
    /// </summary>
    public AudioModel(string str)
    {
        var strs = str.Split(',');
        if (strs.Length == 3)
        {
            resId = int.Parse(strs[0]);
            name = strs[1];
            time = int.Parse(strs[2]);
        }
    }
}
