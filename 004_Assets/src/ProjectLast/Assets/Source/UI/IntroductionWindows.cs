/*
 * Declares a window that loads layout id 2,2,3 on init, the same id SelectClassWindow loads, and
 * adds nothing to the base UI setup.
 */
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Voice;
using WelvaBex.Managers.ReadExcel;
using WelvaBex.Managers.Sound;
using WelvaBex.Login;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class NoticeWindows : UIBaseWindow
{
    public NoticeWindows()
    {
    }

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2, 2, 3));
    }

    protected override void initUI()
    {
        base.initUI();
    }
}
