/*
 * Keeps a single controller alive across scene loads. The first instance boots the client and
 * managers. A later copy destroys the extra game and log objects and itself, then drops the
 * connection. Each time the client enters Login, it connects to the game's server at Port, and the
 * connected event sends an account login built from Account and Key. The server picker lists just
 * this one server, and picking it saves its id and shows it on the login screen. The first entry
 * into World creates a GameEnter object.
 */
using Cafe;
using Cafe.NetPacket;
using Cafe.Unity;
using UnityEngine;
using WelvaBex.GUI.Common.FlyTip;
using WelvaBex.Login;
using WelvaBex.Managers;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.UI;

namespace WelvaBex
{
    /// <summary>
    /// 登录前: 启动客户端, 连接游戏服务器, 用玩家给出的帐号登录; 选服页面列出这台服务器.
    /// 随游戏常驻: 断线或服务器注销后回到登录状态时重新连接登录
    /// </summary>
    public class PreLoginCtrl : MonoBehaviour
    {
        public int Port = GameDefine.ServierPort;
        public string Account = "";
        public string Key = "";

        /// <summary>
        /// Static so it outlives scene reloads and marks which instance is kept, together with its
        /// _game and _log.
        /// </summary>
        static PreLoginCtrl _current;
        bool _inLogin, _entered;
        ClientGame _game;
        LogSaveComponent _log;
        System.Action<object[]> _showServerList, _chooseServer;

        void Awake()
        {
            if (_current != null)
            {
                // 注销后再次进入启动场景: 留下已有的游戏与日志, 断开连接, 由已有的登录控制重新登录
                foreach (var game in FindObjectsOfType<ClientGame>()) if (game != _current._game) Destroy(game.gameObject);
                foreach (var log in FindObjectsOfType<LogSaveComponent>()) if (log != _current._log) Destroy(log.gameObject);
                Destroy(gameObject);
                Net.Disconnect();
                return;
            }
            _current = this;
            _game = FindObjectOfType<ClientGame>();
            _log = FindObjectOfType<LogSaveComponent>();
            DontDestroyOnLoad(gameObject);
            InstanceInit.InitInstance();
            Cafe.Game.BootClient();
            MgrIniter.Init();
        }

        void Start()
        {
            GameEvent.Listen(this, EventID.NetConnected, OnConnected);
            GameEvent.Listen(this, EventID.NetConnectFailed, OnConnectFailed);
            EventBus.AddEventListener(Events.Login.ShowServerList, _showServerList = args => ShowServerList());
            EventBus.AddEventListener(Events.Login.ChooseServer, _chooseServer = args => ChooseServer((ServerCfg)args[0]));
            GameEvent.Listen(this, EventID.Error, e => { if (e.ContainProperty("Desc")) FlyTip.Fly(e.GetProperty("Desc").ToString()); });
        }

        ServerCfg Server
        {
            // Built fresh on each read, with id 1 and a name made of the server IP, a colon and
            // Port.
            get { return new ServerCfg { id = 1, name = _game.ServerIP + ":" + Port }; }
        }

        void ShowServerList()
        {
            UIManager.Current.ShowWindow<ChooseServerWindow>().ShowServerList(new System.Collections.Generic.List<ServerCfg> { Server });
        }

        void ChooseServer(ServerCfg server)
        {
            Session.Current.serverId = server.id;
            Session.Current.SaveToLocal();
            FindObjectOfType<LoginServerViewer>().ShowServer(server);
            UIManager.Current.HideWindow<ChooseServerWindow>();
        }

        void Update()
        {
            // 每次进入登录状态(系统已启动)时连接
            var inLogin = Client.Current != null && Client.Current.InState("Login");
            // Connects only on the frame the client enters Login, since _inLogin holds the last
            // frame's result. Going from Login to World and back to Login connects twice.
            if (inLogin && !_inLogin)
            {
                Net.Connect(_game.ServerIP, Port);
            }
            _inLogin = inLogin;
            // 第一次进入游戏世界时 (管理器与服务器时间启动一次)
            if (!_entered && Client.Current != null && Client.Current.InState("World"))
            {
                // Set first so that later returns to World add no second GameEnter.
                _entered = true;
                new GameObject("GameEnter").AddComponent<GameEnter>();
            }
        }

        void OnDestroy()
        {
            // Removes every GameEvent listener registered with this as owner, including the error
            // lambda. The EventBus listeners need the stored delegates instead.
            GameEvent.Unlisten(this);
            EventBus.RemoveEventListener(Events.Login.ShowServerList, _showServerList);
            EventBus.RemoveEventListener(Events.Login.ChooseServer, _chooseServer);
        }

        void OnConnected(GameEvent e)
        {
            Net.Send(new C2S_ACCOUNT_LOGIN(Account, Key));
        }

        void OnConnectFailed(GameEvent e)
        {
            Loger.LogError("连接服务器失败: " + _game.ServerIP + ":" + Port);
        }
    }
}
