/*
 * Drives a course video screen that toggles between a course cover image and a grid of
 * submitted-video buttons, and offers Android camera or gallery capture to submit a new one.
 * initUI must run first: it binds every widget, wires the click handlers and creates the shared
 * VideoHelp component. Each onOpen reloads the video list from KidsGame.Client and decides whether
 * the submit button is usable. ChangePage flips between the two pages on each call, and in video
 * mode it rebinds each grid button to play its entry in VideoManagerWindows.
 */
using WelvaBex.GUI.Common.FlyTip;
using WelvaBex.Login;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassVideoWindow : UIBaseWindow
{
    /// <summary>
    /// Grid buttons taken from the children of page2 in order, so entry i of the client video list
    /// is shown on button i.
    /// </summary>
    private List<UnityEngine.UI.Button> videoList = new List<Button>(); 

    Button returns;
    Button returnToHome;
    GameObject hemo;
    GameObject help;
    Button getVideo;
    GameObject getVideoList;

    Button pai;
    Button get;
    Button cen;
    Button hp;
    Text info;
    bool showList = true;
    bool showVidelList = false;

    GameObject page1;
    GameObject page2;
    Button changePage;
    /// <summary>
    /// Static, so every instance of this window shares one VideoHelp, and its videoWindows refers
    /// to whichever instance created it first.
    /// </summary>
    static VideoHelp videos;
 

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(ResId.WND, 2, 109));
    }

    protected override void onOpen()
    {
        base.onOpen();
        // Setting the flag to true and then calling ChangePage always opens on the cover page and
        // leaves the flag false, so the next tap of changePage shows the video grid.
        ChangeVideoState(false);
        showVidelList = true;
        ChangePage();
        SetInfo(string.Empty);
        var info = KidsGame.Client.Current.courseList[ConfigMgr.Current.ClassId-1];
        page1.GetComponent<Image>().sprite = ResManager.Current.LoadSprite(ResId.mk(ResId.SPRITE, 18, ConfigMgr.Current.ClassId));
        KidsGame.Client.Current.progressVideos(1,info.progressId);
        var videoList = KidsGame.Client.Current.videoList;
        // Submitting is allowed only while fewer than three videos exist and none has
        // homeworkStatus "0"; for example, two videos where one is "0" leave the button disabled.
        if(videoList.Count >= 3)
        {
            SetSendVideo(false);
            return;
        }
        foreach(var t in videoList)
        {
            if (t.homeworkStatus == "0")
            {
                SetSendVideo(false);
                return;
            }
        }
        SetSendVideo(true);
    }

    public void SetSendVideo(bool isShow)
    {
        // Also collapses the capture option list so it never stays open over a disabled button.
        ChangeVideoState(false);
        getVideo.enabled = isShow;
        getVideo.image.SetGrayScale(!isShow);
    }

    protected override void update()
    {
        base.update();
    }

    protected override void  initUI()
    {
        base.initUI();
        returns = window.GetObjByPath("return").GetComponent<Button>();
        returnToHome = window.GetObjByPath("Help/return").GetComponent<Button>();
        hemo = window.GetObjByPath("bg");
        help = window.GetObjByPath("Help");
        getVideo = window.GetObjByPath("bg/videotape").GetComponent<Button>();
        getVideoList = window.GetObjByPath("bg/ShowList");

        pai = window.GetObjByPath("bg/ShowList/pai").GetComponent<Button>();
        get = window.GetObjByPath("bg/ShowList/get").GetComponent<Button>();
        cen = window.GetObjByPath("bg/ShowList/cen").GetComponent<Button>();
        pai.onClick.AddListener(OpenCamera);
        get.onClick.AddListener(OpenPhoto);
        cen.onClick.AddListener(()=>ChangeVideoState(false));
        hp = window.GetObjByPath("bg/hp").GetComponent<Button>();
        hp.onClick.AddListener(()=>help.SetActive(true));
        returns.onClick.AddListener(ReturnMianUi);
        returnToHome.onClick.AddListener(()=>help.SetActive(false));
        getVideo.onClick.AddListener(()=>ChangeVideoState(true));

        info = window.GetObjByPath("bg/if").GetComponent<Text>();
        info.text = string.Empty;

        page1 = window.GetObjByPath("bg/c");
        page2 = window.GetObjByPath("bg/VideoList");
        foreach (Transform t in page2.transform.GetChildren())
            videoList.Add(t.gameObject.GetComponent<Button>());
        // The null check on the static field means the component is added to the "video" object
        // once, not on each window init.
        if (videos == null)
        {
            videos = GameObject.Find("video").AddComponent<VideoHelp>();
            videos.videoWindows = this;
        }
        changePage = window.GetObjByPath("bg/ClassVIdeo").GetComponent<Button>();
        changePage.onClick.AddListener(ChangePage);
    }

    void ChangeVideoState(bool isShow)
    {
        // Shows either the submit button or its camera/gallery/cancel list, never both.
        getVideo.gameObject.SetActive(!isShow);
        getVideoList.gameObject.SetActive(isShow);
    }
    
    void ReturnMianUi()
    {
        UIManager.Current.ShowWindow<Landemex.UI.SelectItemWindow>(null);
    }

    void ChangePage()
    {
        ChangeVideoState(false);
        if (showVidelList == true)
        {
            page2.SetActive(false);
            page1.SetActive(true);
        }
        else
        {
            var info = KidsGame.Client.Current.courseList[ConfigMgr.Current.ClassId - 1];
            KidsGame.Client.Current.progressVideos(1, info.progressId);
            var dt = KidsGame.Client.Current.videoList;
            page2.SetActive(true);
            page1.SetActive(false);
            // Clearing first removes the handlers from the previous visit, so repeated toggles
            // don't stack PlayVideo calls on one button.
            ClearVideoList();
            

            for(int i=0;i<dt.Count;i++)
            {
                KidsGame.Client.Current.videoComments(dt[i].videoId);

                videoList[i].transform.GetChild(0).gameObject.SetActive(true);
                // Copies the entry into a per-iteration local, because the lambda would otherwise
                // capture the shared loop index and read it only after the loop has finished.
                var t = dt[i];
                videoList[i].onClick.AddListener(()=>PlayVideo(t));
            }
        }
        showVidelList = !showVidelList;
    }

    void PlayVideo(KidsGame.VideoInfo info)
    {
        UIManager.Current.ShowWindow<VideoManagerWindows>(null).PlayVideo(info, 1);
    }
    
    void ClearVideoList()
    {
        foreach(var a in videoList)
        {
            a.onClick.RemoveAllListeners();
            a.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void OpenCamera()
    {
        // Calls a Java method named takephoto on Unity's current Android activity through JNI, so
        // this only does anything in an Android player whose activity defines that method.
        AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ao = aj.GetStatic<AndroidJavaObject>("currentActivity");
        ao.Call("takephoto");
    }

    public void OpenPhoto()
    {
        AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ao = aj.GetStatic<AndroidJavaObject>("currentActivity");
        ao.Call("OpenGallery");
    }

    public void SetInfo(string str)
    {
        info.text = str;
    }
    
}
