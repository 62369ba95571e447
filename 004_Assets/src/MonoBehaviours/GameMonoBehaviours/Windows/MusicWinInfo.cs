/*
 * SetInfo reports full listening progress for the current class, whose course sits at index
 * ClassId - 1. It passes status 1 only when point2 and point3 are both nonzero. It then refreshes
 * the first package, hides enter and fills the message. Close runs the callback and then destroys
 * the popup.
 */
using System;
using WelvaBex.Managers.Time;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 听完本课全部歌曲的提示: 本课的聆听记满分, 关闭时回调
/// </summary>
public class MusicWinInfo : MonoBehaviour
{
    public void SetInfo(Action action)
    {
        var client = KidsGame.Client.Current;
        var item = client.courseList[ConfigMgr.Current.ClassId - 1];
        int point2 = int.Parse(item.point2);
        int point3 = int.Parse(item.point3);
        client.progressUpdate(item.progressId, item.courseId, point2 != 0 && point3 != 0 ? 1 : 0, 100, point2, point3);
        client.progressShow(client.packageList[0].packageId);

        transform.Find("enter").gameObject.SetActive(false);
        transform.Find("info").GetComponent<Text>().text = "听完了小小音乐家第" + ConfigMgr.Current.ClassId + "课的全部歌曲, 真棒!";
        transform.Find("close").GetComponent<Button>().onClick.AddListener(() =>
        {
            action();
            Destroy(gameObject);
        });
    }
}
