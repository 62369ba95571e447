/*
 * Reward popup shown after WinInfo. SetInfo hides the enter button and writes a message naming the
 * class number and a part label, chosen by whether InteractionId is 2. It also makes the close
 * button destroy the popup and open SelectItemWindow.
 */
using Cafe;
using WelvaBex.GUI.Common;
using WelvaBex.JDPlatform;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.Sound;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using Landemex.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 课程结束提示信息窗口
/// </summary>
public class WinInfoGrax : MonoBehaviour
{
    Button End;//课程结束方式
    Text info1;//分数信息
    Button colseBtn;//关闭按钮
    public void SetInfo()
    {
        Init();
        string info = "完成小小音乐家第" + ConfigMgr.Current.ClassId + "课的" + (ConfigMgr.Current.InteractionId == 2 ? "乐理知识" : "回课练习") + "，获得以下奖励:";
        info1.text = info;
        colseBtn.onClick.AddListener(() =>
        {
            Destroy(this.gameObject);
            UIManager.Current.ShowWindow<SelectItemWindow>();
        });
    }
    /// <summary>
    /// SetInfo calls this first, because the texts and the listener need these lookups.
    /// </summary>
    private void Init()
    {
        End = this.transform.Find("enter").GetComponent<Button>();
        End.gameObject.SetActive(false);
        info1 = this.transform.Find("info").GetComponent<Text>();
        colseBtn = this.transform.Find("close").GetComponent<Button>();
    }
}
