using Cafe;
using Cafe.NetPacket;
using Cafe.Unity;
using UnityEngine;
using WelvaBex.Login;
using WelvaBex.Managers;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.UI;

namespace WelvaBex
{
    /// <summary>
    /// 登录前: 启动客户端, 连接游戏服务器, 用玩家给出的帐号登录; 选服页面列出这台服务器
    /// </summary>
    public class PreLoginCtrl : MonoBehaviour
    {
        public int Port = GameDefine.ServierPort;
        public string Account = "";
        public string Key = "";

        bool _inLogin, _inWorld;
        System.Action<object[]> _showServerList, _chooseServer;

        void Awake()
        {
            Cafe.Game.BootClient();
            MgrIniter.Init();
        }

        void Start()
        {
            GameEvent.Listen(this, EventID.NetConnected, OnConnected);
            GameEvent.Listen(this, EventID.NetConnectFailed, OnConnectFailed);
            EventBus.AddEventListener(Events.Login.ShowServerList, _showServerList = args => ShowServerList());
            EventBus.AddEventListener(Events.Login.ChooseServer, _chooseServer = args => ChooseServer((ServerCfg)args[0]));
        }

        ServerCfg Server
        {
            get { return new ServerCfg { id = 1, name = FindObjectOfType<ClientGame>().ServerIP + ":" + Port }; }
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
            if (inLogin && !_inLogin)
            {
                Net.Connect(FindObjectOfType<ClientGame>().ServerIP, Port);
            }
            _inLogin = inLogin;
            // 进入游戏世界时
            var inWorld = Client.Current != null && Client.Current.InState("World");
            if (inWorld && !_inWorld)
            {
                new GameObject("GameEnter").AddComponent<GameEnter>();
            }
            _inWorld = inWorld;
        }

        void OnDestroy()
        {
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
            Loger.LogError("连接服务器失败: " + FindObjectOfType<ClientGame>().ServerIP + ":" + Port);
        }
    }
}
