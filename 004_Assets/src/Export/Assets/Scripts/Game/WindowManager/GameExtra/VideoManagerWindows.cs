/*
 * Plays one video with play and pause buttons, a time slider and a list of comment items, and
 * keeps downloaded videos in a disk cache. PlayVideo(info, returnType) stores the video and
 * creates the player on first use. It then asks CacheHelp for a cached file path or the original
 * URL, and rebuilds the comment list from the client's audioList. Each frame, update copies the
 * player state into the buttons, time texts and slider, and marks one comment as playable. Return
 * unloads the player and opens the window that returnType selects.
 */
using Cafe;
using KidsGame;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Login
{
    /// <summary>
    /// Keeps a queue of URLs and downloads them one at a time into the temporary cache folder.
    /// ExistOrCache answers at once, so a first request plays from the URL and only later requests
    /// get the cached file.
    /// </summary>
    public class CacheHelp : MonoBehaviour
    {
        /// <summary>
        /// The cache file is named by the text after the last '/', so a URL ending in /clip.mp4
        /// maps to temporaryCachePath/video/clip.mp4. Two URLs with the same last part share one
        /// file.
        /// </summary>
        private string url2cacheName(string url)
        {
            var name = url.Substring(url.LastIndexOf('/') + 1);
            var fname = Application.temporaryCachePath + "/video/" + name;
            return fname;
        }

        public string currentCache { get; private set; }
        List<string> pendings { get; set; }

        /// <summary>
        /// Returns the cache path when the file exists. Otherwise it queues the URL, starts a
        /// download and returns the URL unchanged.
        /// </summary>
        public string ExistOrCache(string url)
        {
            var fname = url2cacheName(url);
            if (File.Exists(fname))
            {
                Log.Debug("CacheHelp: exist cache {0} for {1} .", fname, url);
                return fname;
            }
            if (null == pendings) { this.pendings = new List<string>(); }

            Log.Debug("CacheHelp: none cache for {0} , download now ...", url);
            this.pendings.Add(url);
            nextCache();
            return url;
        }
        private void nextCache()
        {
            if (null == pendings) { return; }
            if (pendings.Count <= 0) { return; }
            // Downloads the oldest pending URL, which is not always the one just added.
            this.StartCoroutine(this.download2Cache(pendings.First()));
        }


        /// <summary>
        /// After the request finishes, a success writes the bytes to the cache path, creating the
        /// folder if needed. It then drops the URL from the queue and starts the next one. On error
        /// nothing is written, the URL stays pending and no further download is started here.
        /// </summary>
        private IEnumerator download2Cache(string url)
        {
            var www = new WWW(url);
            yield return www;


            if (www.error == null)
            {
                var cache4Video = Application.temporaryCachePath + "/video";
                var path = url2cacheName(url);
                if (!Directory.Exists(cache4Video)) { Directory.CreateDirectory(cache4Video); }

                File.WriteAllBytes(path, www.bytes);

                if (null != pendings)
                {
                    pendings.Remove(url);
                }

                nextCache();
            }
        }
    }
    /// <summary>
    /// 音频界面
    /// </summary>
    public class VideoManagerWindows : UIBaseWindow
    {
        private Button returnBtn;

        private Slider slider;
        private Button play;
        private Button stop;
        private Text time1;
        private Text time2;
        private GameObject talkList;

        private List<VideoInfo> infoList = new List<VideoInfo>();
        private List<VideoTalk> talks = new List<VideoTalk>();

        /// <summary>
        /// 播放控制器
        /// </summary>
        private MediaPlayerCtrl mediaCtrl;
        private RawImage raw;
        /// <summary>
        /// 当前播放信息
        /// </summary>
        private VideoInfo video;

        /// <summary>
        /// Picks the window that Return opens: 0 the video list, 3 the main UI, and any other value
        /// the class video window.
        /// </summary>
        private int returnType;
        /// <summary>
        /// Added in initUI. While it is null, CheckCtrl loads the original URL without caching.
        /// </summary>
        private CacheHelp cacheHelp;


        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk((int)ResCat.Prefab, 2, 16));
        }

        protected override void onOpen()
        {
            base.onOpen();
        }



        protected override void update()
        {
            base.update();

            // While playing, the image goes back to full alpha (CheckCtrl hides it when loading)
            // and Stop replaces Play.
            if (mediaCtrl != null && mediaCtrl.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
            {
                raw.color = new Color(1, 1, 1, 1);
                stop.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                // Seek position and duration are milliseconds turned into whole seconds and shown
                // as minutes:seconds without zero padding. For example, 65000 ms gives 65 s and
                // the text "1:5".
                var time1 = this.mediaCtrl.GetSeekPosition() / 1000;
                this.time1.text = (time1 / 60) + ":" + time1 % 60;
                var time2 = mediaCtrl.GetDuration() / 1000;
                this.time2.text = (time2 / 60) + ":" + time2 % 60;



                // Shows the played fraction, so 30 s of 120 s gives 0.25. Setting the value also
                // raises onValueChanged, whose handler ChangeVideo does nothing.
                slider.value = (float)time1 / (float)time2;



                // All comments are cleared first. The backward loop then marks only the last
                // comment whose time minus 0.5 s is before the current second, and returns, so at
                // most one is playable. With times 3, 10 and 20 at second 12, the one at 10 is
                // marked.
                foreach (VideoTalk talk in talks)
                {
                    talk.SetCanPlay(false);
                }
                if (time1 > 0 && talks.Count > 0)
                {
                    for (int i = talks.Count-1; i >=0; i--)
                    {
                        if (int.Parse(talks[i].info.time) - 0.5f < time1)
                        {
                            talks[i].SetCanPlay(true);
                            return;
                        }
                    }
                }
            }
            else
            {
                
                // Also reached before any player exists, which leaves Play visible.
                play.gameObject.SetActive(true);
                stop.gameObject.SetActive(false);
            }
        }

        protected override void initUI()
        {
            base.initUI();

            // Each path must exist in the window prefab, since the lookups are used without
            // checks.
            returnBtn = (window.GetObjByPath("return")).GetComponent<Button>();
            slider = (window.GetObjByPath("Slider")).GetComponent<Slider>();
            play = (window.GetObjByPath("Play")).GetComponent<Button>();
            stop = (window.GetObjByPath("Stop")).GetComponent<Button>();
            time1 = (window.GetObjByPath("Slider/t1")).GetComponent<Text>();
            time2 = (window.GetObjByPath("Slider/t2")).GetComponent<Text>();
            talkList = window.GetObjByPath("list");

            raw = window.GetObjByPath("video").GetComponent<RawImage>();

            returnBtn.onClick.AddListener(Return);
            slider.onValueChanged.AddListener(ChangeVideo);
            play.onClick.AddListener(PlayVideo);
            stop.onClick.AddListener(StopVideo);


            // The download coroutines run on the video object that CacheHelp is attached to.
            this.cacheHelp = (window.GetObjByPath("video")).AddComponent<CacheHelp>();
        }

        private void ChangeVideo(float value)
        {

        }

        /// <summary>
        /// Loads the video first, then requests its comments. It relies on videoComments having
        /// filled Client.Current.audioList by the time it returns.
        /// </summary>
        public void PlayVideo(VideoInfo info, int _returnType)
        {
            returnType = _returnType;
            this.video = info;
            this.CheckCtrl();
            KidsGame.Client.Current.videoComments(info.videoId);
            infoList = KidsGame.Client.Current.audioList;
            // The old items are cleared from both talkList and talks, so update only walks the new
            // ones.
            FunctionExtra.ClearChild(talkList.transform);
            talks.Clear();
            ConfigMgr.SetBg(false);
            // Types "1" and "2" differ only in prefab, and items of any other type are skipped.
            foreach (VideoInfo _info in infoList)
            {
                if (_info.type == "1")
                {
                    var onShow = UnityEngine.Object.Instantiate(ResManager.Current.LoadPrefab(ResId.mk((int)ResCat.Prefab, 1, 19)));
                    var vt = onShow.AddComponent<VideoTalk>();
                    vt.SetInfo(_info);
                    talks.Add(vt);
                    FunctionExtra.AddChildAndReset(talkList.transform, onShow);
                }


                if (_info.type == "2")
                {
                    var onShow = UnityEngine.Object.Instantiate(
                        ResManager.Current.LoadPrefab(ResId.mk((int)ResCat.Prefab, 1, 20)));
                    var vt = onShow.AddComponent<VideoTalk>();
                    vt.SetInfo(_info);
                    talks.Add(vt);
                    FunctionExtra.AddChildAndReset(talkList.transform, onShow);
                }
            }

            // Moves the list up 25 units per item from -550, so 4 items place it at y = -450.
            float y = -550 + (talks.Count) * 25;
            talkList.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,y);
        }

        /// <summary>
        /// mediaCtrl exists only after PlayVideo(info, returnType) has run CheckCtrl.
        /// </summary>
        private void PlayVideo()
        {
            mediaCtrl.Play();
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        private void StopVideo()
        {
            mediaCtrl.Pause();
        }

        /// <summary>
        /// 检查控制器
        /// </summary>
        private void CheckCtrl()
        {
            // The player is created once and reused for later videos. It renders to the RawImage,
            // does not loop and starts as soon as a video is loaded.
            if (mediaCtrl == null)
            {
                mediaCtrl = raw.gameObject. AddComponent<MediaPlayerCtrl>();
                mediaCtrl.m_objResize = new GameObject[1];
                mediaCtrl.m_objResize[0] = raw.gameObject;
                mediaCtrl.m_bLoop = false;
                mediaCtrl.m_shaderYUV = Shader.Find("Unlit/Unlit_YUV");
                mediaCtrl.m_bAutoPlay = true;
                mediaCtrl.m_ScaleValue = MediaPlayerCtrl.MEDIA_SCALE.SCALE_X_TO_Y;
                mediaCtrl.m_TargetMaterial = new GameObject[1];
                mediaCtrl.m_TargetMaterial[0] = raw.gameObject;
                mediaCtrl.DoAwake(raw);
            }
            
            // Hidden until update sees the PLAYING state and restores full alpha.
            raw.color = new Color(1, 1, 1, 0);
            var videoPath = video.url;

            if (null != this.cacheHelp)
            {
                videoPath = this.cacheHelp.ExistOrCache(video.url);
                if (videoPath.StartsWith("/"))
                {
                    videoPath = "file://" + videoPath;
                }
                
            }

            mediaCtrl.Load(videoPath);
        }

        /// <summary>
        /// Unloads the video and turns the background back on before switching windows.
        /// </summary>
        private void Return()
        {
            mediaCtrl.UnLoad();
            ConfigMgr.SetBg(true);
            if (returnType == 0)
            {
                UIManager.Current.ShowWindow<VideoPlayWindows>();
            }else 
            if (returnType == 3)
            {
                UIManager.Current.ShowWindow<MainUIWindows>();
            }
            else
            {
                UIManager.Current.ShowWindow<ClassVideoWindow>();
            }
        }
    }
}
