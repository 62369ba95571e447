/*
 * The main lobby window: it binds the named children under Bg, Top and Bottom, wires their
 * buttons, and lets the player switch the start button between a default match mode and a weekly
 * mode. The weekly mode is picked from the calendar week of the month. initUI sets things up in
 * order: buttons first, then the weekly mode index, then the default mode, then the network
 * handlers for match invites and match-take replies. onOpen refreshes the name, honor, gold and
 * badge display and subscribes to updates. Hide drops the GameEvent subscriptions and onClose
 * drops the network ones. While the weekly mode is shown, update redraws a countdown to the start
 * of next Monday every frame.
 */
using System;
using WelvaBex.GUI.Common.Alert;
using WelvaBex.GUI.Common.Alert.Data;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;
using Cafe.NetPacket;
using Landemex.UI;

namespace WelvaBex.Login
{
    public class NewMainUIWindows : UIBaseWindow
    {
        private Button begin;
        private Button modelChange1;
        private Button modelChange2;
        private GameObject timeParent;
        private Text text1;
        private Text text2;
        private Image model1;
        private Image model2;
        private byte levelId = 0;

        private Button head;
        private Text name;
 
        private Button encyclopedias;
        private Button help;
        private Button medal;
        private Text playname;
        private Text honor;
        private Text money;
        
        private Button list1;
        private Button list2;
        private Button custom;
        private Button friend;
        private Button achievement;
        private Button rank;
        private Button skin;
        private Button shop;
        private Button warehouse;
        private Image infolist;
        private Button setup;
        private Button mail;
    
        public ServerCfg SelectServer { get; set; }

        public Action<string, string> onStart;
        public Action onLogin;
    
        /// <summary>
        /// True while the default mode is shown; update draws the weekly countdown only when this
        /// is false.
        /// </summary>
        private bool isDefault=true;

        /// <summary>
        /// Mode id of the weekly mode, taken from GameDefine.modelPool by GetTypes; GetTakeModel
        /// maps it to the match mode sent to the server.
        /// </summary>
        private int modeIndex;

        private int typeId;

        private uint levelType;
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 7));
        }
        
        protected override void initUI()
        {
            base.initUI();
            var Bg = window.GetObjByPath("Bg");
            begin = U3DUtil.GetObjByPath(Bg, "Begin").GetComponent<Button>();
            modelChange1 = U3DUtil.GetObjByPath(Bg, "modelChange1").GetComponent<Button>();
            modelChange2 = U3DUtil.GetObjByPath(Bg, "modelChange2").GetComponent<Button>();
            timeParent = U3DUtil.GetObjByPath(Bg, "infomation");
            text1 = U3DUtil.GetObjByPath(Bg, "infomation/Text1").GetComponent<Text>();
            var Top = window.GetObjByPath("Top");
            head = U3DUtil.GetObjByPath(Top, "head").GetComponent<Button>();
            name = U3DUtil.GetObjByPath(Top, "name").GetComponent<Text>();
            // playname and name point to the same Text, so updateCurrency writes the role name
            // into the Top/name label.
            playname = name;
            encyclopedias = U3DUtil.GetObjByPath(Top, "encyclopedias").GetComponent<Button>();
            help = U3DUtil.GetObjByPath(Top, "help").GetComponent<Button>();
            // The lookup path includes the trailing space, so it finds the object only if its name
            // in the hierarchy has that space too; the same holds for "achievement " below.
            medal = U3DUtil.GetObjByPath(Top, "playinfo/medal ").GetComponent<Button>();
            honor = U3DUtil.GetObjByPath(Top, "playinfo/honor").GetComponent<Text>();
            money = U3DUtil.GetObjByPath(Top, "playinfo/money").GetComponent<Text>();
            var Bottom = window.GetObjByPath("Bottom");
            list1 = U3DUtil.GetObjByPath(Bottom, "list1").GetComponent<Button>();
            list2 = U3DUtil.GetObjByPath(Bottom, "list2").GetComponent<Button>();
            friend = U3DUtil.GetObjByPath(Bottom, "friend").GetComponent<Button>();
            achievement = U3DUtil.GetObjByPath(Bottom, "achievement ").GetComponent<Button>();
            rank = U3DUtil.GetObjByPath(Bottom, "rank").GetComponent<Button>();
            skin = U3DUtil.GetObjByPath(Bottom, "skin").GetComponent<Button>();
            shop = U3DUtil.GetObjByPath(Bottom, "shop").GetComponent<Button>();
            warehouse = U3DUtil.GetObjByPath(Bottom, "warehouse").GetComponent<Button>();
            infolist = U3DUtil.GetObjByPath(Bottom, "infolist").GetComponent<Image>();
            setup = U3DUtil.GetObjByPath(Bottom, "infolist/setup").GetComponent<Button>();
            mail = U3DUtil.GetObjByPath(Bottom, "infolist/mail").GetComponent<Button>();
            makeButton();

            // The bottom list starts collapsed: only list1 and no infolist, matching OpenList(2).
            list2.gameObject.SetActive(false);
            infolist.gameObject.SetActive(false);
            IsPlayAudio = false;
            // modeIndex must be set before any Changemodel(1) call, because case 1 reads it.
            modeIndex = GetTypes();
            MakeMode();
            // Starts in the default mode; this also removes the OpenModel listener that makeButton
            // put on begin and binds OpenModelById instead.
            Changemodel(2);
            Net.Listen(this, (Cafe.NetPacket.ID)3808, MatchAck);
            Net.Listen(this, (Cafe.NetPacket.ID)3804, MatchTake);
        }

        protected override void onOpen()
        {
            base.onOpen();
            // Fills in the labels once on open; the Currency event listener then keeps them
            // current.
            updateCurrency();
            GameEvent.Listen(this, EventID.Currency, GetCurrencyCallback);
            MakeBadgImage();
            // Redraws the badge whenever this network message arrives.
            Net.Listen(this, (Cafe.NetPacket.ID)5606, MakeBadgImage);
        }
 
        protected override void update()
        {
            base.update();
            if (!isDefault)
            {
                var nowTime = DateTime.Now;
                // Numbers the days Monday=1 through Sunday=7, so subtracting from 1 always steps
                // back to this week's Monday.
                var weekDayNum = nowTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nowTime.DayOfWeek;
                var monday = nowTime.AddDays(1 - weekDayNum);
                var nextMonday = monday.AddDays(7);
                // nextMonday keeps the current time of day, so this difference is a whole number
                // of days; on a Wednesday it is 5 days.
                var time = nextMonday - DateTime.Now;
                // Subtracting the time already elapsed today moves the end point to next Monday at
                // 00:00. Wednesday 10:00 gives 5 days minus 10 h, which is 4 days 14:00:00.
                time = time - (DateTime.Now - DateTime.Today);
                var timeStr = string.Format("剩余时间:{0}天{1}:{2}:{3}",time.Days, time.Hours, time.Minutes, time.Seconds);
                text1.text = timeStr;
            }
        }

        private void MakeBadgImage()
        {
        
            var num = RoleSystem.Myself().Badge;
        
            // Badge 0 means no badge, so the default medal sprite is shown.
            if (num == 0)
            {
                medal.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 3, 1));
                return;
            }

            var info = GameSystem.Singleton<BadgeSystem>.Current.GetBadgeInfo((BadgeID)RoleSystem.Myself().Badge);
            if (info != null)
                medal.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 3, int.Parse(info.Icon)));

        }

        private void MakeBadgImage(GameEvent e)
        {
            MakeBadgImage();
        }

        public override void Hide(Action action = null)
        {
            // Only GameEvent listeners are dropped here; network listeners stay until onClose.
            GameEvent.Unlisten(this);
            base.Hide(action);
        }

        protected override void onClose()
        {
            base.onClose();
            Net.Unlisten(this);
        }

        public void ShowServerInfo(ServerCfg server)
        {
            SelectServer = server;
        }

        private void makeButton()
        {
            begin.onClick.AddListener(OpenModel);
            modelChange1.onClick.AddListener(()=>Changemodel(1));
            modelChange2.onClick.AddListener(()=>Changemodel(2));
            head.onClick.AddListener(Headinfo);
            encyclopedias.onClick.AddListener(Encyclopedias);
            help.onClick.AddListener(Help);
            list1.onClick.AddListener(()=>OpenList(1));
            list2.onClick.AddListener(()=>OpenList(2));
            friend.onClick.AddListener(OpenFriend);
            achievement.onClick.AddListener(OpenAchievement);
            rank.onClick.AddListener(OpenRank);
            skin.onClick.AddListener(OpenSkin);
            shop.onClick.AddListener(OpenShop);
            warehouse.onClick.AddListener(OpenWarehouse);
            setup.onClick.AddListener(OpenSetup);
            mail.onClick.AddListener(OpenMail);
            medal.onClick.AddListener(OpenMedal);
        }

        private void OpenModel()
        {
            // Sets the static takeType on MatchWindows before the request, so it is in place when
            // the take reply opens that window.
            MatchWindows.takeType = 101;
            Net.Send(new C2S_MATCH_TAKE(0, 3));
        }

        private void OpenModelById(uint target,uint mode)
        {
            // Records the requested mode, then asks the server to take a match for the given level
            // target and mode.
            levelType = mode;
            Net.Send(new C2S_MATCH_TAKE(target, mode));
        }

        private void Changemodel(int i)
        {
            
            switch (i)
            {
                case 1:
                    // Clearing isDefault turns on the countdown in update, and the information
                    // panel is shown.
                    isDefault = false;
                    modelChange1.gameObject.SetActive(false);
                    modelChange2.gameObject.SetActive(true);
                    var model1 = GameSystem.Singleton<LevelSystem>.Current.GetLevelTypeprototype((LevelTypeID)modeIndex);
                    // The start button's sprite is chosen by the level-type prototype's Id.
                    begin.image.sprite =ResManager.Current.LoadSprite(ResId.mk(4,31,(int)model1.Id));
                    begin.onClick.RemoveAllListeners();
                    // The lambda captures this prototype, so later clicks use the mode chosen at
                    // switch time.
                    begin.onClick.AddListener(() => OpenModelById((uint)model1.Id,(uint)GetTakeModel(modeIndex)));
                    timeParent.SetActive(true);
                    break;
                case 2:
                    isDefault = true;
                    timeParent.SetActive(false);
                    modelChange1.gameObject.SetActive(true);
                    modelChange2.gameObject.SetActive(false);
                    var model2 = GameSystem.Singleton<LevelSystem>.Current.GetLevelTypeprototype((LevelTypeID)GameDefine.defaultModel);
                    begin.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 31, (int)model2.Id));
                    begin.onClick.RemoveAllListeners();
                    // GetTakeModel turns the default mode id into the mode value that is sent with
                    // the match request.
                    begin.onClick.AddListener(() => OpenModelById((uint)model2.Id,(uint)GetTakeModel(GameDefine.defaultModel)));
                    break;
            }
        }

        private void MakeMode()
        {
            var modes = GameSystem.Singleton<LevelSystem>.Current.GetLevelTypeprototype((LevelTypeID)modeIndex);
        }

        private void Headinfo()
        {
            UIManager.Current.ShowWindow<PerInformation>();
        }

        private void Encyclopedias()
        {
            UIManager.Current.ShowWindow<BaikeWindows>();
        }

        private void Help()
        {
            // Loads scene "80010"; the callback rebuilds the game state and starts the guide
            // level.
            SceneMgr.Current.EnterScene("80010",(percent) =>
            {
                onEnterGame();
                
                var mainUI =UIManager.Current.ShowWindow<GuideFightMainUI>();
                doGuildLevel(mainUI);
                WelvaBex.GUI.Loading.Loading.Current.Hide();
            });
            // This flag is set outside the scene-load callback, right after the load is requested.
            GameEventCallBack.EventCallBack.IsFirstLogin = true;
        }

        private void doGuildLevel(GuideFightMainUI mainUI)
        {
            // A new scene object carries the GuideLevelManager, which is wired to the guide UI
            // that was just shown.
            var obj = new GameObject("guideManager");
            var guideManager = obj.AddComponent<GuideLevelManager>();
            guideManager.mainUI = mainUI;
            
        }

        private void onEnterGame()
        {
            // Clears all UI windows before the game objects are created.
            UIManager.Current.ClearAllWindow();

            OpenSqlite();
            
            var obj = new GameObject("GameEnter");
            obj.AddComponent<GameEnter>();

            Session.Current.selectRoleId = (int) RoleSystem.MyId;
            // Stores the current role id as the selected role and saves the session locally.
            Session.Current.SaveToLocal();
        }
        
        private void OpenSqlite()
        {
            // Points App.SqliteDb at the database file in StreamingAssets.
            var path = Utility.GetPathInStreamingAssets("landemex.db");

            App.SqliteDb=path;

        }

        private void OpenList(int i)
        {
            // Case 1 expands the bottom list (list2 and infolist shown); case 2 collapses it
            // again. Other values do nothing.
            switch (i)
            {
                case 1:
                    list1.gameObject.SetActive(false);
                    list2.gameObject.SetActive(true);
                    infolist.gameObject.SetActive(true);
                    break;
                case 2:
                    list1.gameObject.SetActive(true);
                    list2.gameObject.SetActive(false);
                    infolist.gameObject.SetActive(false);
                    break;
            }
        }

        private void OpenCustom()
        {
            
        }

        private void OpenFriend()
        {
            UIManager.Current.ShowWindow<FriendWindows>();
        }

        private void OpenAchievement()
        {
            UIManager.Current.ShowWindow<AchievementWindows>();
        }

        private void OpenRank()
        {
            UIManager.Current.ShowWindow<RankWindows>();
        }

        private void OpenSkin()
        {
            UIManager.Current.ShowWindow<SkinhouseWindows>(); 
        }

        private void OpenShop(){
            UIManager.Current.ShowWindow<ShoppingWindows>();
        }
        

        private void OpenWarehouse()
        {
            UIManager.Current.ShowWindow<WarehouseWindows>();
        }

        private void OpenSetup()
        {
            UIManager.Current.ShowWindow<SettingWindows>();
        }

        private void OpenMail()
        {
            
        }

        private void OpenActivity()
        {
            
        }
        
    private void MatchAck(GameEvent e)
         {

            
            // Returns if the event is not a match invite.
            var Ack = e as S2C_MATCH_INVITE;

            if (Ack == null) return;

            var arr = new MsgBoxData[]
            {

             new MsgBoxData("是", MsgBoxBtnType.Left) ,
             new MsgBoxData("否", MsgBoxBtnType.Right) 
            };
             
             UIManager.Current.ShowMessageBox("是否进入好友"+Ack.invitor+"的匹配申请", arr, 
                 type =>
                 {
                     // The right ("no") button answers the invite with 0. Any other button type
                     // answers with 1. The box opens on the TopMost layer.
                     if (type == MsgBoxBtnType.Right)
                     {
                         Net.Send(new C2S_MATCH_INVITE_ACK(Ack.ticket,Ack.invitor,0));
                     }
                     else
                     {
                         Net.Send(new C2S_MATCH_INVITE_ACK(Ack.ticket,Ack.invitor,1));
                     }
                 },true,WindowLayer.TopMost);
         }
    private void MatchTake(GameEvent e)
    {
        var Ack = e as S2C_MATCH_TAKE;
        if (Ack != null)
        {
            // Opens the match window titled by the target that the server echoes back.
            UIManager.Current.ShowWindow<MatchWindows>().SetTitleByMode(Ack.target);
        }
    }

    private void OpenMedal()
    {
        UIManager.Current.ShowWindow<BadgeIconWindows>();
    }
        
    private void GetCurrencyCallback(GameEvent e)
    {
        updateCurrency();
    }

    public void updateCurrency()
    {
        var role = RoleSystem.Myself();
        playname.text = role.Name;
        // Honor and Gold are cast to int and turned into strings by concatenation.
        honor.text = (int) role.Honor+"";
        money.text = (int)role.Gold + "";


    }

    private int GetTypes()
    {
        var weekNum = GetWeekNumInMonth(DateTime.Now);
        // The week number (1 to 6) wraps around the pool. With a pool of 4, week 5 uses index 1,
        // and week 4 uses index 0.
        weekNum = weekNum % GameDefine.modelPool.Length;
        return GameDefine.modelPool[weekNum];

    }


    private static int GetWeekNumInMonth(DateTime daytime)
    {
        int day = daytime.Day;
        DateTime firstDay = daytime.AddDays(0 - daytime.Day + 1);
        // Gives the day of the month of the first Sunday. A month starting on Wednesday gives 7 -
        // (3 - 1) = 5.
        int firstWeekEndDay = 7 - ((firstDay.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)firstDay.DayOfWeek) - 1);
        int diffDay = day - firstWeekEndDay;
        // Days up to and including the first Sunday clamp to 1 and fall in week 1.
        diffDay = diffDay > 0 ? diffDay : 1;
        // Counts full Monday-to-Sunday weeks after the first Sunday. With the first Sunday on the
        // 5th, day 12 gives diffDay 7 and week 2, and day 13 gives diffDay 8 and week 3.
        int kk = (diffDay % 7 == 0 ? diffDay / 7 - 1 : diffDay / 7) + 1 + ((day > firstWeekEndDay) ? 1 : 0);
        return kk;
    }

    private static int GetTakeModel(int modelId)
    {
        // The hundreds digit selects the mode: 2xx gives 1, 3xx gives 2, and 4xx or anything else
        // gives 0. For example, 305 gives 2.
        switch (modelId/100)
        {
            case 2:
                return 1;
            case 3:
                return 2;
            case 4:
                return 0;
        }

        return 0;
    }
}
}
