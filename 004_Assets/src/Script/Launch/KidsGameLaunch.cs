/*
 * On start it initializes the managers, then the config manager with this game object, and only
 * after both opens the login window.
 */
using UnityEngine;
using WelvaBex.Login;
using WelvaBex.Managers;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;

namespace WelvaBex
{
    /// <summary>
    /// KidsGame的启动: 场景里的video(背景音乐, 原生层onCode/onVideo消息的接收者), 初始化管理器后打开登录界面
    /// </summary>
    public class KidsGameLaunch : MonoBehaviour
    {
        public AudioSource video;

        private void Start()
        {
            MgrIniter.Init();
            ConfigMgr.Current.Init(gameObject);
            SingletonMono<UIManager>.Current.ShowWindow<LoginLayer>();
        }
    }
}
