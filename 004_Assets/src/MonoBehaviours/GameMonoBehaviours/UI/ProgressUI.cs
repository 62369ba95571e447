/*
 * Shows a bar that fills from empty to full over loadTime seconds, then runs the callback given to
 * setAtion and hides. The static isRead stays true from opening until Hide, and setting the static
 * interrupt hides the window on its next update.
 */
using System;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;

public class ProgressUI : UIBaseWindow
{
    private Image progress;
    private Image blackground;
    private Action endEvent;
    private float nowTime = 0f;               //已进行的时间
    public float loadTime = 3f;
    public static bool isRead;
    public static bool interrupt = false;

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(6, 10000, 31));
        progress = transform.Find("Image").GetComponent<Image>();
        blackground = transform.Find("bg").GetComponent<Image>();
    }


    protected override void onOpen()
    {
        progress.fillAmount = 0;
        nowTime = 0;
        isRead = true;
        interrupt = false;
    }

    protected override void update()
    {
        // Ratio of elapsed to total time, e.g. 1.5 s of 3 s gives a half-filled bar. It is taken
        // before nowTime advances, so the bar shows last frame's progress.
        float percent = nowTime / loadTime;
        if (interrupt)
        {
            interrupt = false;
            Hide();
        }
        // Once the ratio reaches 1 the callback runs, so setAtion must have been called by then.
        if (percent < 1)
        {
            progress.fillAmount = percent;
            nowTime += Time.deltaTime;
        }
        else
        {
            //动画进度控制
            endEvent();
            Hide();
        }

    }

    public void setAtion(Action action)
    {
        endEvent = action;
    }

    public override void Hide(Action action = null)
    {
        isRead = false;
        base.Hide(action);
    }
}
