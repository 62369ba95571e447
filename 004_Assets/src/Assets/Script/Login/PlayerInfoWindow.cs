/*
 * Player profile window that fills its contents from KidsGame.Client.Current. initUI runs first.
 * It caches components, wires the return button to MainUIWindows and the settings button to
 * SettingWindow, and sets school name, nickname and avatar once. onOpen runs on each opening. It
 * asks the client for player center data, then sets the teacher name and rebuilds the badge icons.
 * The avatar is a built-in sprite chosen by roleId when the avatar URL is empty, otherwise it is
 * downloaded by a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;
using KidsGame;
using Cafe;



namespace WelvaBex.Login
{
    public class PlayerInfoWindow : UIBaseWindow
    {
        private Button returnBtn;
        private Button Setting;
        private Text name;
        private Text schoolName;
        private Text nickname;
        private Image icon;
        private Text teacherName;
        private GameObject badge;
        
        public ServerCfg SelectServer { get; set; }

        public Action<string, string> onStart;
        
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 13));
        }


        protected override void onOpen()
        {
            base.onOpen();
            KidsGame.Client client = KidsGame.Client.Current;
            // The teacher name and badge list are read right after this call, so they show
            // whatever the client holds at that moment.
            client.playerCenter(client.affiliationInfo.studentId,client.affiliationInfo.classId,client.affiliationInfo.organizationId);
            teacherName.text = client.teacherInfo.name;
            List<KidBages> badges = client.badges;
            // The old badge icons are removed first, so opening the window again does not stack a
            // second copy of each badge.
            FunctionExtra.ClearChild(badge.transform);
            foreach (KidBages bage in badges)
            {
                GameObject obj = (GameObject) UnityEngine.Object.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2,1,11)));
                // int.Parse throws if resourceId is not a numeric string, which stops the loop and
                // leaves the rest of the badges unadded.
                obj.GetComponent<Image>().sprite = ResManager.Current.LoadSprite(ResId.mk(4,13, int.Parse(bage.resourceId)));
                FunctionExtra.AddChildAndReset(badge.transform,obj);
            }
        }

        protected override void update()
        {
            base.update();
        }



        protected override void initUI()
        {
            base.initUI();
            returnBtn = window.GetObjByPath("center/return").GetComponent<Button>();
            Setting = window.GetObjByPath("center/setting").GetComponent<Button>();
            nickname =  window.GetObjByPath("center/nickname").GetComponentInChildren<Text>();
            schoolName = window.GetObjByPath("center/school").GetComponentInChildren<Text>();
            returnBtn.onClick.AddListener(()=>UIManager.Current.ShowWindow<MainUIWindows>());
            Setting.onClick.AddListener(()=>UIManager.Current.ShowWindow<SettingWindow>());
            schoolName.text =  KidsGame.Client.Current.affiliationInfo.schoolName;
            nickname.text = KidsGame.Client.Current.playerInfo.nickName;
            
            icon = window.GetObjByPath("center/headicon/c/c").GetComponent<Image>();
            teacherName = window.GetObjByPath("center/name/Text").GetComponent<Text>();
            badge = window.GetObjByPath("center/photo/group");
            // With no avatar URL, roleId "1" gives sprite 4,1,5 and any other value gives 4,1,4.
            if (string.IsNullOrEmpty(KidsGame.Client.Current.playerInfo.avatar))
            {
                if (KidsGame.Client.Current.playerInfo.roleId == "1")
                {
                    icon.sprite = ResManager.Current.LoadSprite(ResId.mk(4,1,5));
                }
                else
                {
                    icon.sprite = ResManager.Current.LoadSprite(ResId.mk(4,1,4));
                }
                
            }
            else
            {
                // The download runs as a coroutine on the window object, so it finishes after
                // initUI returns and the icon keeps its previous sprite until then.
                window.StartCoroutine(SetResultImage( icon,KidsGame.Client.Current.playerInfo.avatar));
            }
        }

        

        /// <summary>
        /// The given server is only stored in SelectServer.
        /// </summary>
        public void ShowServerInfo(ServerCfg server)
        {
            SelectServer = server;
        }

        private void makeButton()
        {
           
        }
        
        
        /// <summary>
        /// Downloads the image at url with WWW and builds a sprite from it. After the yield the
        /// request has finished, so isDone holds. The sprite covers the whole texture with its
        /// pivot at the bottom-left corner, Vector2.zero. For example, a 128 by 128 texture gives
        /// Rect(0, 0, 128, 128).
        /// </summary>
        private IEnumerator SetResultImage(Image image,string url)
        {
            WWW www = new WWW(url);
            yield return www;
            var count = 1;
            if (www.isDone)
            {
                Texture2D texture = www.texture;
                
               
                if (texture != null)
                {
                    image.sprite = Sprite.Create(texture,new UnityEngine.Rect(0, 0, texture.width, texture.height),Vector2.zero);
                }
               
                // The colour is set to opaque white even when no texture arrived, so the image is
                // shown untinted with whatever sprite it already has.
                image.color = new Color(1, 1, 1, 1);
            }
        }
    }
}
