#if UNITY_ANDROID
#endif
using UnityEngine;
using System.Security.Cryptography;
using WelvaBex.Managers.Res;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace WelvaBex
{
    public class GameCfg
    {

        /// <summary>
        /// 游戏运行环境设置
        /// </summary>
        public static GameCfgDefine.GameMode GameMode = GameCfgDefine.GameMode.Editor;
    }

    /// <summary>
    /// 游戏配置
    /// </summary>
    public static class WelvaBexDefine
    {
        /// <summary>
        /// 是否开启登陆调试
        /// </summary>
        public static bool DebugLogin = false;

        /// <summary>
        /// 是否显示GM面板
        /// </summary>
        public static bool ShowGM = false;

    }
}
