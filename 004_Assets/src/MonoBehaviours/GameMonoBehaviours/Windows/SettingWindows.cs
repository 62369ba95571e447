/*
 * Settings window that binds a volume scrollbar and a mute toggle to PlayerPrefs and to the global
 * AudioListener volume. It also has a button that wipes the saved session and returns to the
 * launch scene. Stored values are read once on open and written back on every update.
 */
using Cafe;
using WelvaBex.GUI.Loading;
using WelvaBex.JDPlatform;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.Sound;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Landemex.UI
{
    public class SettingWindows : UIBaseWindow
    {
        private Button loginOut;
        private Button closeGame;
        private Scrollbar audioValue;
        private Image audioValueEffect;
        private Toggle toggle;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk((int)ResKind.UIRes, 2, 12));
        }

        protected override void initUI()
        {
            base.initUI();
            loginOut = window.GetObjByPath("bg/loginOut").GetComponent<Button>();
            closeGame = window.GetObjByPath("bg/loginOut").GetComponent<Button>();
            audioValue = window.GetObjByPath("bg/audioValue").GetComponent<Scrollbar>();
            toggle = window.GetObjByPath("bg/Toggle").GetComponent<Toggle>();
            audioValueEffect = window.GetObjByPath("bg/audioValueEffect").GetComponent<Image>();
            closeGame.onClick.AddListener(CloseBtn);
        }

        protected override void onOpen()
        {
            base.onOpen();
            // The stored "audio" value is kept one lower than the scrollbar, so a stored -0.4
            // shows as 0.6. With no saved key GetFloat returns 0, which gives a full bar.
            this.audioValue.value = PlayerPrefs.GetFloat("audio") + 1;
            // An "isAudio" of 0, which is also the default when the key is missing, means sound is
            // on.
            this.toggle.isOn = PlayerPrefs.GetInt("isAudio") == 0;
        }

        protected override void update()
        {
            base.update();
            this.audioValueEffect.fillAmount = this.audioValue.value;
            // Written every frame, undoing the +1 offset applied in onOpen.
            PlayerPrefs.SetFloat("audio", this.audioValue.value - 1);
            PlayerPrefs.SetInt("isAudio", this.toggle.isOn ? 0 : 1);
            // Muting only zeroes the listener volume. The scrollbar value is kept and applied
            // again when the toggle is switched back on.
            AudioListener.volume = this.toggle.isOn ? this.audioValue.value : 0;
        }
        private void CloseBtn()
        {
            UIManager.Current.ClearAll();
            ClearSession();
            SceneMgr.SceneChangingHandler fn = delegate {
                Loading.Current.Hide();
            };
            SceneMgr.Current.EnterScene("gameLaunch", fn);
            GameEventCallBack.EventCallBack.IsFirstLogin = true;
        }
        private void ClearSession()
        {
            WelvaBex.Login.Session.Current.username = string.Empty;
            // A blank username and server id -1 are saved locally before the scene change.
            WelvaBex.Login.Session.Current.serverId = -1;
            WelvaBex.Login.Session.Current.SaveToLocal();
        }
    }
}
