/*
 * Runs the login flow across a login page, a phone binding page and a role selection page, and
 * onOpen shows only the first of them. OpenRoom picks one of three routes: with useDEV, a
 * device-id check on a new Client; with isEdit, authentication with a fixed key; otherwise a call
 * into the Android activity. onCodeReturn runs the same authentication route for a code passed in
 * from outside. An unbound result leads to the binding page, where SendCode and BindPhone call
 * Client.Current and map its rspStatus to hint objects. Choosing a role sends a player update and
 * opens the main lobby window.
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
using KidsGame;

namespace WelvaBex.Login
{
    public class LoginLayer : UIBaseWindow
    {
        public ServerCfg SelectServer { get; set; }

        private Button WXLogin;

        private string uuid; //设备号

        private GameObject login;
        private GameObject binding;
        private GameObject select;

        private InputField phone;
        private InputField checkCode;
        private InputField key;
        private Button getCode;
        private Button bindingCode;
        private Button player1;
        private Button player2;
        private Button selectPlayer;
        /// <summary>
        /// Android activity handle, set in onOpen outside edit mode and in wxLogin.
        /// </summary>
        private AndroidJavaObject currentActivity;
        /// <summary>
        /// Phone number the last code was sent to, or empty when none is pending; update compares
        /// it with the phone field to reset the button label.
        /// </summary>
        string phoneSave = string.Empty;
        private GameObject ts1;
        private GameObject ts2;
        private GameObject ts3;
        private GameObject ts4;
        /// <summary>
        /// Seconds since the last BindPhone attempt; it grows in update and limits BindPhone to one
        /// try per four seconds.
        /// </summary>
        private float checkTime;

        /// <summary>
        /// Role chosen on the select page; it starts at 2 and EnterSelectGmae writes it as roleId.
        /// </summary>
        private int playerId = 2;
        /// <summary>
        /// Static, so every instance shares it; when false, onOpen reaches into the Android player
        /// classes.
        /// </summary>
        public static bool isEdit = false;
        /// <summary>
        /// Chooses the device-id routes in OpenRoom and BindPhone and sets the login button label.
        /// </summary>
        public bool useDEV = true;

        public Action<string, string> onStart;


        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(UIType.kUIWindow, 2, 1));
        }

        protected override void onOpen()
        {
            base.onOpen();

            // Outside edit mode the current Unity Android activity is cached, which needs the
            // Android player classes at runtime.
            if (!isEdit)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }

            // All hints are hidden and only the login page is shown, so reopening starts from the
            // first step.
            ts1.SetActive(false);
            ts2.SetActive(false);
            ts3.SetActive(false);
            ts4.SetActive(false);
            login.SetActive(true);
            binding.SetActive(false);
            select.SetActive(false);
        }

        /// <summary>
        /// Calls the Java method wxLogin on the current activity without caching it; wxLogin below
        /// does the same but also stores the activity in currentActivity.
        /// </summary>
        public void wxLogins()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("wxLogin");


        }

        /// <summary>
        /// Calls the Java method openWxActivity on the current activity.
        /// </summary>
        public void openWxActivity()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("openWxActivity");


        }

        public void wxLogin()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("wxLogin");
        }

        protected override void update()
        {
            base.update();
            checkTime += Time.deltaTime;

            // Example: a code is sent to an 11-character number and then one digit is edited. The
            // text no longer equals phoneSave, so the button label returns to its request text and
            // phoneSave is cleared, which means this runs only once.
            if (phoneSave != string.Empty && phone.text != phoneSave)
            {
                getCode.GetComponentInChildren<Text>().text = "获取验证码";
                phoneSave = string.Empty;
            }
        }

        protected override void initUI()
        {

            WXLogin = window.GetObjByPath("login/btn").GetComponent<Button>();
            login = window.GetObjByPath("login");
            binding = window.GetObjByPath("binding");
            select = window.GetObjByPath("select");

            phone = window.GetObjByPath("binding/phone").GetComponent<InputField>();
            checkCode = window.GetObjByPath("binding/Code").GetComponent<InputField>();
            key = window.GetObjByPath("binding/key").GetComponent<InputField>();
            getCode = window.GetObjByPath("binding/getcode").GetComponent<Button>();
            bindingCode = window.GetObjByPath("binding/bind").GetComponent<Button>();

            player1 = window.GetObjByPath("select/c/Player1").GetComponent<Button>();
            player2 = window.GetObjByPath("select/c/Player2").GetComponent<Button>();
            selectPlayer = window.GetObjByPath("select/select").GetComponent<Button>();

            ts1 = window.GetObjByPath("binding/phone/ts");
            ts2 = window.GetObjByPath("binding/Code/ts");
            ts3 = window.GetObjByPath("binding/key/ts");
            ts4 = window.GetObjByPath("binding/key/ts2");

            GameObject gameObject1 = GameObject.Find("video");
            gameObject1.AddComponent<LoginReview>().loginLayer = this;

            // The login button always goes through OpenRoom, and its label depends on useDEV.
            WXLogin.onClick.AddListener(OpenRoom);//根据设备获取UUID;
            WXLogin.GetComponentInChildren<Text>().text = useDEV ? "登陆" : "微信登陆";

            makeButton();
        }


        private void makeButton()
        {
            getCode.onClick.AddListener(SendCode);
            bindingCode.onClick.AddListener(BindPhone);
            player1.onClick.AddListener(() =>
            {
                SelectPlayer(1);
            });

            player2.onClick.AddListener(() =>
            {
                SelectPlayer(0);
            });

            selectPlayer.onClick.AddListener(EnterSelectGmae);
        }

        /// <summary>
        /// Only an entry of exactly 11 characters is sent; 10 or 12 characters shows hint ts1
        /// instead. A sent number is remembered in phoneSave and the label switches to its sent
        /// text.
        /// </summary>
        private void SendCode()
        {
            if (phone.text.Length == 11)
            {
                getCode.GetComponentInChildren<Text>().text = "已发送";
                phoneSave = phone.text;

                Client.Current.sendSMS(phone.text);
            }
            else
            {
                ts1.SetActive(true);
            }

        }

        /// <summary>
        /// The while works as a throttle. It runs only if more than four seconds have passed since
        /// the last attempt, and resetting checkTime to 0 at the end stops it after one pass, so a
        /// click within four seconds does nothing.
        /// </summary>
        private void BindPhone()
        {
            while (checkTime > 4.0f)
            {
                // Hints are cleared first so that only the latest outcome's hint shows.
                ts1.SetActive(false);
                ts2.SetActive(false);
                ts3.SetActive(false);
                ts4.SetActive(false);

                if (useDEV)
                {
                    // The dev route logs in with the device id that OpenRoom stored, the phone and
                    // the code; the other route binds with the key field as well.
                    string uuid = PlayerPrefs.GetString("uuid");
                    Client.Current.Login(uuid, phone.text, checkCode.text);
                }
                else
                {
                    Client.Current.bindPhone(phone.text, checkCode.text, key.text);
                }

                // Status 0 moves on to role selection. Each listed status code shows its own hint,
                // and any other code shows none and leaves the binding page as it is.
                if (Client.Current.rspStatus == 0)
                {
                    binding.SetActive(false);
                    select.SetActive(true);
                }
                else
                {
                    switch (Client.Current.rspStatus)
                    {
                        case 1011: ts1.SetActive(true); break;
                        case 1013: ts2.SetActive(true); break;
                        case 1015: ts3.SetActive(true); break;
                        case 1020: ts4.SetActive(true); break;
                    }
                }

                checkTime = 0f;
            }



        }

        /// <summary>
        /// id 0 sets playerId 1 and raises player1 to the front, id 1 sets playerId 2 and raises
        /// player2, and any other id changes nothing.
        /// </summary>
        private void SelectPlayer(int id)
        {
            if (id == 0)
            {
                playerId = 1;
                player1.GetComponent<RectTransform>().SetAsLastSibling();
            }
            if (id == 1)
            {
                playerId = 2;
                player2.GetComponent<RectTransform>().SetAsLastSibling();
            }
        }

        /// <summary>
        /// Requests lobby data and sets roleId on the local player info. It also sends roleId, with
        /// the current avatar and nickname, in a player update before opening the main window,
        /// which reads roleId to choose the default avatar and background.
        /// </summary>
        private void EnterSelectGmae()
        {
            Client.Current.lobby();
            Client.Current.lobbyCourse();
            var playerInfo = Client.Current.playerInfo;
            playerInfo.roleId = playerId.ToString();
            var info = new PlayerUpdateInfo()
            {
                avatar = playerInfo.avatar,
                roleId = playerId.ToString(),
                nickName = playerInfo.nickName
            };

            Client.Current.playerUpdate(info);

            SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
        }

        /// <summary>
        /// Example for useDEV: the device id is saved under "uuid" and a Client is built with
        /// serverIp true. If checkLogin reports status 1025 the binding page opens with the key
        /// field hidden; 0 goes straight to the lobby; any other status leaves the login page
        /// showing.
        /// </summary>
        protected void OpenRoom()
        {
            if (useDEV)
            {
                uuid = SystemInfo.deviceUniqueIdentifier;
                PlayerPrefs.SetString("uuid", uuid);

                new Client(serverIp: true, isHttps: true);
                var client = KidsGame.Client.Current;
                client.checkLogin(uuid);
                if (client.rspStatus == 1025)
                {
                    login.SetActive(false);
                    binding.SetActive(true);
                    key.gameObject.SetActive(!useDEV);
                }
                else if (client.rspStatus == 0)
                {
                    client.lobby();
                    client.lobbyCourse();
                    SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
                }

                // The return keeps the dev route from also running the edit or Android routes.
                return;
            }

            if (isEdit)
            {
                uuid = PlayerPrefs.GetString("uuid");
                // A stored id shorter than five characters is replaced by a new GUID and saved, so
                // later runs reuse the same id.
                if (uuid.Length < 5)
                {
                    uuid = System.Guid.NewGuid().ToString();
                    PlayerPrefs.SetString("uuid", uuid);
                }
                new Client(serverIp: false, isHttps: true);
                var flag = Client.Current.auth("YOUR_DEV_AUTH_KEY");

                var authInfo = Client.Current.authInfo;
                // With bind equal to "1" the lobby data is requested and the main window opens;
                // any other value shows the binding page.
                if (authInfo.bind == "1")
                {
                    Client.Current.lobby();
                    Client.Current.lobbyCourse();
                    SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
                }
                else
                {
                    login.SetActive(false);
                    binding.SetActive(true);
                }
            }
            else
            {
                wxLogins();
            }
        }

        /// <summary>
        /// Same authentication route as the edit branch of OpenRoom, with the passed code in place
        /// of the fixed key. It is public so it can be called from outside this class.
        /// </summary>
        public void onCodeReturn(string code)
        {
            new Client(serverIp: false, isHttps: true);
            var flag = Client.Current.auth(code);

            var authInfo = Client.Current.authInfo;
            if (authInfo.bind == "1")
            {
                Client.Current.lobby();
                Client.Current.lobbyCourse();
                SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
            }
            else
            {

                login.SetActive(false);
                binding.SetActive(true);
            }
        }


        public void ShowServerInfo(ServerCfg server)
        {
            this.SelectServer = server;
        }
    }
}
