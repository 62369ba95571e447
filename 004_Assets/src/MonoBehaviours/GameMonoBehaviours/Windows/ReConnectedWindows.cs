/*
 * Window built from a UI resource. Its only logic, ReturnMainPage, drops every open window and
 * loads the "gameLaunch" scene.
 */
using Cafe;
using WelvaBex.GUI.Common;
using WelvaBex.GUI.Loading;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Landemex.UI
{
    public class ReConnectedWindows : UIBaseWindow
    {
    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk((int)ResKind.UIRes, 10000, 15));
    }

    protected override void initUI()
    {
        base.initUI();
    }

    /// <summary>
    /// Hides the loading screen once the scene change completes. It marks the next login as a first
    /// login and sets the reconnect state to 2.
    /// </summary>
    private void ReturnMainPage()
    {
        UIManager.Current.ClearAll();
        SceneMgr.SceneChangingHandler fn = delegate {
            Loading.Current.Hide();
            return;
        };
        SceneMgr.Current.EnterScene("gameLaunch", fn);
        GameEventCallBack.EventCallBack.IsFirstLogin = true;
        GameEventCallBack.ReConnected = 2;
    }
    }
}
