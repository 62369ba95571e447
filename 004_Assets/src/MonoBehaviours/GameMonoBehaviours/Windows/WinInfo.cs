/*
 * End-of-lesson result popup. SetInfo clamps the score, records it in the current class's course
 * progress, and fills in the score text, a tiered message and a pass or fail banner. The close
 * button either swaps in a WinInfoGrax reward popup or returns to SelectItemWindow. The enter
 * button runs the caller's action and destroys the popup.
 */
using Cafe;
using KidsGame;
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
public class WinInfo : MonoBehaviour
{
    Button End;//课程结束方式
    Text info1;//分数信息
    Text info2;//分数评价
    Image title;//标志图
    Button colseBtn;//关闭按钮
    /// <summary>
    /// Set in SetInfo and read by GetGrax. It stays false when the score is 0.
    /// </summary>
    bool showGrax;//是否显示获得gra

    public void SetInfo(int score, UnityAction action)
    {
        Init();
        // Clamps to 0..100, e.g. 130 becomes 100 and -5 becomes 0.
        score = score > 100 ? 100 : score;
        score = score < 0 ? 0 : score;
        // A score of 0 skips the progress update entirely.
        if (score > 0)
        {
            // ClassId is 1-based, so class 1 reads courseList[0].
            var item = KidsGame.Client.Current.courseList[ConfigMgr.Current.ClassId - 1];
            // Only the part named by InteractionId takes the new score. The other two keep their
            // stored values, which are parsed from strings.
            int point1 = ConfigMgr.Current.InteractionId == 1 ? score : int.Parse(item.point1);
            int point2 = ConfigMgr.Current.InteractionId == 2 ? score : int.Parse(item.point2);
            int point3 = ConfigMgr.Current.InteractionId == 3 ? score : int.Parse(item.point3);
            showGrax = false;
            //判断提交的是否是乐理知识,并且乐理知识分数大于0,并且该课乐理知识之前是0分，返回的时候显示弹框
            if ((ConfigMgr.Current.InteractionId == 2 && score > 0 && int.Parse(item.point2) == 0) || (ConfigMgr.Current.InteractionId == 3 && score > 0 && int.Parse(item.point3) == 0))
            {
                // Set when part 2 or 3 gets its first nonzero score, e.g. InteractionId 2 with a
                // stored point2 of "0" and a score of 75.
                showGrax = true;
            }
            // Marked complete only when all three parts are nonzero, e.g. 40, 75 and 90 give 1.
            int completeStatus = point1 != 0 && point2 != 0 && point3 != 0 ? 1 : 0;
            KidsGame.Client.Current.progressUpdate(item.progressId, item.courseId, completeStatus, point1, point2, point3);
        }
        string progressId = KidsGame.Client.Current.packageList[0].packageId;
        KidsGame.Client.Current.progressShow(progressId);//给出更新的大信号  无论是否为中途退出 都要用
        // Listeners are added on each call, so calling SetInfo twice on one popup registers each
        // handler twice.
        End.onClick.AddListener(() =>
        {
            action();
            DestroyImmediate(this.gameObject);
            return;
        });
        colseBtn.onClick.AddListener(() =>
        {
            GetGrax();
        });
        info1.text = score + "%";
        info2.text = GetInfo(score);
        // 60 is the cut-off between the two banner sprites.
        if (score >= 60)
        {
            title.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 102, 6));
        }
        else
        {
            title.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 102, 5));
        }
    }
    private void Init()
    {
        End = this.transform.Find("enter").GetComponent<Button>();
        info1 = this.transform.Find("info1").GetComponent<Text>();
        info2 = this.transform.Find("info2").GetComponent<Text>();
        info2 = this.transform.Find("info2").GetComponent<Text>();
        title = this.transform.Find("title").GetComponent<Image>();
        colseBtn = this.transform.Find("close").GetComponent<Button>();
    }
    private void GetGrax()
    {
        if (showGrax)
        {
            var perfab = ResManager.Current.LoadPrefab(ResId.mk((int)ResKind.UIRes, 1, 16));
            var _go = Instantiate(perfab);
            // The reward popup is placed under this popup's parent before this one is destroyed.
            FunctionExtra.AddChildAndReset(this.transform.parent, _go);
            _go.AddComponent<WinInfoGrax>().SetInfo();
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
            UIManager.Current.ShowWindow<SelectItemWindow>();
        }
    }
    /// <summary>
    /// Tiers are 100, 80 to 99, 60 to 79, 30 to 59, and below 30.
    /// </summary>
    private string GetInfo(int score)
    {
        if (score == 100)
        {
            return "天呢！已经堪称完美了，不过不能骄傲，还需要勤加练习哟！";
        }
        else if (score >= 80)
        {
            return "很棒哦！如果觉得不满意可以再练习一遍哦！";
        }
        else if (score >= 60)
        {
            return "不错哦！你的进步已经很大了，还差一点点，再来一遍吧！";
        }
        else if (score >= 30)
        {
            return "你已经很努力了，别着急，让我们再来一遍吧！";
        }
        else
        {
            return "别着急，好好回忆下今天老师所教的内容，让我们再来一遍！";
        }
    }
}
