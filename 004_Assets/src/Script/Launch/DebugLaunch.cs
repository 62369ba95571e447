/*
 * Starts the game in editor mode. If logging is on, a persistent object saves Unity log messages.
 * The database is switched to remote use. Then objects are created for the client game and for the
 * pre-login controller.
 */
using Cafe;
using WelvaBex.Game;
using UnityEngine;

namespace WelvaBex
{
    public class DebugLaunch : MonoBehaviour
    {
        void Start()
        {
       
            GameCfg.GameMode = GameCfgDefine.GameMode.Editor;
           
            if(Loger.logLevel != Loger.LogLevel_None)
            {
                LogSaveComponent componentAdd = new GameObject("SaveLogData").AddComponent<LogSaveComponent>();
                DontDestroyOnLoad(componentAdd);
                // The log object outlives scene loads, so messages keep reaching it.
                Application.logMessageReceived += componentAdd.onLoged;
               
            }
            
            GameObject app = new GameObject("CafeApp");
            //启用联机模式.
            Cafe.Core.SafeSingleton<Cafe.DB.DbManager>.Current.UseRemote = true;
            app.AddComponent<Cafe.Unity.ClientGame>();
            GameObject loginScript = new GameObject("PreLogin");
            loginScript.AddComponent<PreLoginCtrl>();
            
        }
    }
}
