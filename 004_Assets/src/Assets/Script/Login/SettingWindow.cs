/*
 * Settings window with two buttons. InitWindow loads layout 2,2,14. initUI looks up the return and
 * quit buttons and then calls MakeButton to wire them. Return opens PlayerInfoWindow. Quit logs
 * the client out and brings back LoginLayer.
 */
using WelvaBex.Managers.Res;
using UnityEngine.UI;
using WelvaBex.Managers.UI;
using KidsGame;
using UnityEngine;
using Cafe;



namespace WelvaBex.Login
{
    public class SettingWindow : UIBaseWindow
    {
        private Button returnBtn;
        private Button LoginOutBtn;
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2,2,14));
        }
        protected override void onOpen()
        {
            
            base.onOpen();
        }

        protected override void update()
        {
            base.update();
        }

        protected override void initUI()
        {
            base.initUI();
            returnBtn = window.GetObjByPath("center/return").GetComponent<Button>();
            LoginOutBtn = window.GetObjByPath("center/quit").GetComponent<Button>();
            MakeButton();
        }

        /// <summary>
        /// Must run after the lookups in initUI, because the listeners are added to the cached
        /// button fields.
        /// </summary>
        private void MakeButton()
        {
            returnBtn.onClick.AddListener(()=>UIManager.Current.ShowWindow<PlayerInfoWindow>());
            LoginOutBtn.onClick.AddListener(LoginOut);
        }

        /// <summary>
        /// The client logs out before the UI switches. LoginLayer is then hidden and shown again.
        /// </summary>
        private void LoginOut()
        {
            KidsGame.Client.Current.loginOut();
            UIManager.Current.HideWindow<LoginLayer>();
            UIManager.Current.ShowWindow<LoginLayer>();
        }
       
    }
}
