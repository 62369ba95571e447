/*
 * Chooses which windows to open for a scene type, and is called by BaseSceneMgr after each scene
 * load. City scenes get the main city window. Default and WorldPvp open nothing, and every other
 * type, including any not listed, gets the fight UI plus the joystick.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using WelvaBex.Managers.Res;
using Cafe;
using Cafe.GUI.MainUI;
using WelvaBex.Managers.UI;
using WelvaBex.Login;
using Landemex.UI;

public class Ins_UI_Mgr :Singleton<Ins_UI_Mgr>
{
    public Ins_UI_Mgr()
    {
        
    }
    
    public void Init()
    {
    }
    public void ShowUI(SceneType sType)
    {
        switch (sType)
        {
            case SceneType.Default:
                break;
            case SceneType.City:
                ShowCityGUI();
                break;
            case SceneType.InstMulti:
                ShowFightGUI();
                break;
            case SceneType.Plot:
                ShowFightGUI();
                break;
            case SceneType.InstSingle:
                ShowFightGUI();
                break;
            case SceneType.WorldPve:
            case SceneType.Pvp3v3:
                ShowFightGUI();
                break;
            case SceneType.WorldPvp:
                break;
            // Any scene type not named above falls here and gets the fight UI.
            default:
                ShowFightGUI();
                break;
        }
    }

    private void ShowFightGUI()
    {
        // The fight scenes open the main fight window first, then the joystick.
        UIManager.Current.ShowWindow<FightMainUI>();
        UIManager.Current.ShowWindow<JoyStickUI>();
      
        
    }

    private void ShowCityGUI()
    {
        UIManager.Current.ShowWindow<NewMainUIWindows>();
    }
}
