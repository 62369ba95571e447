/*
 * Shows one row of a mail list. SetInfo must be called before the row's buttons work: it stores
 * the MailInfo, writes the date, wires delete, and picks a layout. A mail with a non-empty
 * courseName gets the homework layout (state1); otherwise it gets the video layout (state3), whose
 * button opens the video in VideoManagerWindows.
 */
using UnityEngine;
using UnityEngine.UI;
using KidsGame;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Login;
using Spine.Unity;

public class MailView : MonoBehaviour
{
    Text className;
    Text times;
    Text isOver;
    GameObject star;
    Button deleteBtn;

    MailInfo info;

    void Start ()
    {

    }
	
    public void SetInfo(MailInfo mailinfo)
    {
        info = mailinfo;

        deleteBtn = transform.Find("close").GetComponent<Button>();
        deleteBtn.onClick.AddListener(DeleteMail);

        times = transform.Find("time").GetComponent<Text>();
        // createTime is read as seconds since 1970-01-01 with no time-zone shift, so "86400" shows
        // as 1970/01/02. A non-numeric value makes long.Parse throw.
        long startTime = long.Parse(info.createTime);
        System.DateTime currentTime = new System.DateTime(1970, 1, 1);
        System.DateTime nowTime = currentTime.AddSeconds(startTime);
        times.text = nowTime.ToString("yyyy/MM/dd");


        if (mailinfo.courseName != string.Empty)
        {
            State1();
        }
        else {
            State3();
        }

    }

    void DeleteMail()
    {
        KidsGame.Client.Current.mailDel(info.mailId);
        // The row is destroyed at once in the same frame, without using any result from mailDel.
        DestroyImmediate(this.gameObject);
    }



    void State1()
    {
        className = transform.Find("state1/name").GetComponent<Text>();
        isOver = transform.Find("state1/result").GetComponent<Text>();
        star = transform.Find("state1/rewardResult").gameObject;

        className.text = info.courseName;
        // homeworkStatus "0" shows the not-finished text and any other value shows the finished
        // text. The star object is shown only when resourceId is "0".
        isOver.text = info.homeworkStatus == "0" ? "未完成" : "已完成";
        star.SetActive(info.resourceId == "0");
    }

    void State2()
    {

    }

    void State3()
    {
        transform.Find("state3/name").GetComponent<Text>().text = info.content;
        transform.Find("state3/send").GetComponent<Text>().text =  info.fromName;

        KidsGame.Client.Current.videoComments(info.videoId);

        VideoInfo videoinfo = new VideoInfo();
        videoinfo.url = info.videoUrl;
        videoinfo.videoId = info.videoId;

        string videoID = info.videoId;


        Button preView = transform.Find("state3/Review").GetComponent<Button>();

        // With mailStatus "0" a click also calls homeWorkReward through the two-argument
        // openVideo; otherwise the button is greyed and opens the video without that call.
        if (info.mailStatus == "0")
        {
            preView.onClick.AddListener(()=> { openVideo(videoinfo, info.mailId); });
        }
        else
        {
            preView.image.SetGrayScale(true);

            preView.onClick.AddListener(() => { openVideo(videoinfo); });
        }

        // resourceId goes through int.Parse, so it must be numeric. If no sprite loads, the image
        // keeps its prefab sprite.
        var result = SingletonMono<ResManager>.Current.LoadSprite(ResId.mk(4, 13, int.Parse(info.resourceId)));
        if(result != null)
        {
            transform.Find("state3/rewardResult").GetComponent<Image>().sprite = result;
        }
    }

    void openVideo(VideoInfo videoInfo, string mailId)
    {
        KidsGame.Client.Current.homeWorkReward(mailId);
        var w = SingletonMono<UIManager>.Current.ShowWindow<VideoManagerWindows>();
        w.PlayVideo(videoInfo, 3);
    }

    void openVideo(VideoInfo videoInfo)
    {
        var w = SingletonMono<UIManager>.Current.ShowWindow<VideoManagerWindows>();
        w.PlayVideo(videoInfo, 3);
    }

    System.Collections.IEnumerator SetResultImage(Image image, string url)
    {
        WWW www = new WWW(url);
        yield return new WaitForSeconds(3);

        int times = 1;
        if (www.isDone)
        {
        }
    }
}
