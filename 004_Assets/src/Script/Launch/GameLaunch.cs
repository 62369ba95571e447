/*
 * Boots the client from a scene object. Start adds a log saver that survives scene loads when
 * logging is on, selects phone mode, turns off remote database use, and spawns the objects that
 * host the game client and the pre-login flow. InstanceInit creates the global dynamic singletons
 * in a fixed order.
 */
using Cafe.Unity;
using UnityEngine;
using Cafe.DB;
using Cafe.Core;
namespace WelvaBex
{
    public class GameLaunch : MonoBehaviour
    {
        private void Start()
        {
            if (Loger.logLevel != Loger.LogLevel_None)
            {
                GameObject logOb = new GameObject("SaveLogData");
                LogSaveComponent log = logOb.AddComponent<LogSaveComponent>();
                DontDestroyOnLoad(log);
            }

            GameCfg.GameMode = GameCfgDefine.GameMode.Phone;

            GameObject obCafe = new GameObject("CafeApp");
            // Set before ClientGame is added, because AddComponent runs the new component's Awake
            // immediately.
            SafeSingleton<DbManager>.Current.UseRemote = false;

            obCafe.AddComponent<ClientGame>();

            GameObject obPreLogin = new GameObject("PreLogin");
            obPreLogin.AddComponent<PreLoginCtrl>();

        }
    }
}



public class InstanceInit {

    /// <summary>
    /// 初始化全局动态单例
    /// </summary>
    public static void InitInstance(){
        SceneController.CreateInstance();
        WelvaBex.Managers.Scene.MainCityMgr.CreateInstance();
        LevelDataManager.CreateInstance();
        SpawnDataSystem.CreateInstance();
        SpawnNpcSystem.CreateInstance();
    }
}
