/*
 * Init runs once, guarded by m_root. It creates a Managers object that is kept across scene loads
 * and hands it to the root, audio, touch and time managers in that order, then initialises the
 * language table. Setup calls Init first, so it works whether or not Init has already run, and
 * then starts TimeMgr.
 */
using UnityEngine;
using WelvaBex.Managers.Audio;

namespace WelvaBex.Managers
{
    /// <summary>
    /// 管理器初始化: 各管理器挂到同一个根节点下并初始化, 读入语言表
    /// </summary>
    public static class MgrIniter
    {
        static GameObject m_root;

        public static void Init()
        {
            if (m_root != null)
            {
                return;
            }
            m_root = new GameObject("Managers");
            Object.DontDestroyOnLoad(m_root);

            RootMgr.Current.Init(m_root);
            AudioMgr.Current.Init(m_root);
            TouchManager.Current.Init(m_root);
            Time.TimeMgr.Current.Init(m_root);
            Cfg.Language.LanguageMgr.Current.Init();
        }

        /// <summary>
        /// 进入游戏: 初始化管理器, 开始同步服务器时间
        /// </summary>
        public static void Setup()
        {
            Init();
            Time.TimeMgr.Current.Setup();
        }
    }
}
