/*
 * Shows an alternative login window from window resource (51, 1) with three buttons whose sprites
 * come from group assets 1, 2 and 3. Only the QQ button gets a click handler here, and it opens
 * the main lobby window directly without any client request. The other two buttons are only given
 * their art.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WelvaBex.Managers;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Event;
using Landemex.UI;
using Landemex.Vo;

namespace WelvaBex.Login
{
    public class LoginLayers : UIBaseWindow
    {
        public ServerCfg SelectServer { get; set; }

        private Button QQLogin;
        private Button YKLogin;
        private Button WXLogin;


        public Action<string, string> onStart;
        public Action onLogin;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(UIType.kUIWindow, 51, 1));
        }

        protected override void initUI()
        {
            base.initUI();


            QQLogin = window.GetObjByPath("LoginQQ").GetComponent<Button>();
            QQLogin.onClick.AddListener(intoMainUi);
            YKLogin = window.GetObjByPath("LoginYK").GetComponent<Button>();
            WXLogin = window.GetObjByPath("LoginWX").GetComponent<Button>();

            makeButton();
            // Audio playback for this window is turned off after the buttons are set up.
            IsPlayAudio = false;

        }

        public void ShowServerInfo(ServerCfg server)
        {
            this.SelectServer = server;
        }

        private void makeButton()
        {
            QQLogin.image.sprite = SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(UIType.kUIGroup, 1, 1)).LoadSprite();
            YKLogin.image.sprite = SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(UIType.kUIGroup, 1, 2)).LoadSprite();
            WXLogin.image.sprite = SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(UIType.kUIGroup, 1, 3)).LoadSprite();
        }

        private void intoMainUi()
        {
            SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
        }

    }
}
