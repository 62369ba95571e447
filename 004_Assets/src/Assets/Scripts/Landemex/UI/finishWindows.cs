/*
 * Shows the end-of-match results. InitWindow loads the window's layout resource. initUI then reads
 * the local player's settle record to choose the result image, looks up the window's children, and
 * builds the scoreboard in makeList before hooking up the buttons. makeList picks one of two
 * backgrounds by level mode and adds a row for each settle entry with a positive role id, filling
 * in skin, names, kills, carried and submitted counts, MVP and badge. Each opening runs the item
 * controller's onDestory hook, and the return button sends a level enter request over Net.
 */
using WelvaBex.Managers.UI;
using Cafe;
using Cafe.Model;
using System;
using UnityEngine.UI;
using UnityEngine;
using WelvaBex.Managers.Res;

namespace Landemex.UI
{
    public class finishWindows : UIBaseWindow
    {
        private Button share;
        private Button ads;
        private Image win;
        private GameObject list;
        Settle[] settleList;
        private Button returnBtn;
        /// <summary>
        /// These are public, but initUI overwrites them with lookups, so any value assigned before
        /// then is replaced.
        /// </summary>
        public Image Bg1v4;
        public Image Bg3v3;
        public Text TypeLabel;
        public Text GoldLabel;

        public finishWindows()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 19));
        }

        override protected void initUI()
        {
            base.initUI();

            Settle mysettle = LevelSystem.Current.GetSettle(RoleSystem.MyId);

            share = window.GetObjByPath("share").GetComponent<Button>();
            ads = window.GetObjByPath("ads").GetComponent<Button>();
            win = window.GetObjByPath("center/win").GetComponent<Image>();
            // The sprite index is the Result enum value plus 4, so Result 0 loads index 4 and
            // Result 1 loads index 5; the sprites in that group must follow the enum order.
            win.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 24, ((int)mysettle.Result) + 4));
            list = window.GetObjByPath("center/list");
            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            Bg1v4 = window.GetObjByPath("BG (1)").GetComponent<Image>();
            Bg3v3 = window.GetObjByPath("BG").GetComponent<Image>();
            TypeLabel = window.GetObjByPath("center/type/Text").GetComponent<Text>();
            GoldLabel = window.GetObjByPath("center/title/m").GetComponent<Text>();
            // makeList reads Bg1v4, Bg3v3, TypeLabel, GoldLabel and list, so it must stay after
            // these lookups.
            makeList();
            MakeButton();
        }

        private void MakeButton()
        {
            share.onClick.AddListener(ShareClick);
            ads.onClick.AddListener(AdsClick);
            returnBtn.onClick.AddListener(ReturnMainUI);
        }

        override protected void onOpen()
        {
            base.onOpen();
            // Runs the player's item controller onDestory hook each time this window opens.
            Player.Current.itemController.onDestory();
        }

        private void makeList()
        {
            LevelID floor = GameWorld.Current.CurrentLevel.LevelId;
            Level lv = LevelSystem.Current.GetLevel(floor);
            // If the level is neither mode, both backgrounds and TypeLabel keep their previous
            // state.
            if (lv.Is1v4())
            {
                Bg1v4.gameObject.SetActive(true);
                Bg3v3.gameObject.SetActive(false);
                TypeLabel.text = lv.Name;
            }
            else if(lv.Is3v3())
            {
                Bg1v4.gameObject.SetActive(false);
                Bg3v3.gameObject.SetActive(true);
                TypeLabel.text = lv.Name;
            }

                settleList = LevelSystem.Current.GetSettleList();
            // Removes the rows from any earlier build, so rebuilding does not stack duplicate
            // rows.
            FunctionExtra.ClearChild(list.transform);
            foreach (var item in settleList)
            {
                // Entries with a role id of zero or below get no row, and their gold never reaches
                // GoldLabel.
                if ((int)item.RoleId > 0)
                {
                    GameObject itemObj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 15)));
                    itemObj.transform.Find("isMvp").gameObject.SetActive(item.Mvp);
                    HeroSkin hs = SkinSystem.Current.GetSkinPrototype((HeroSkinID)item.SkinId);
                    // The skin and hero lookups can return null; the row then keeps the prefab's
                    // default image or text.
                    if (hs != null) {
                        itemObj.transform.Find("skin").GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.ParseOne(hs.Icon));
                    }  
                    itemObj.transform.Find("name").GetComponent<Text>().text = RoleSystem.GetRole(item.RoleId).Name;
                    Hero h = HeroSystem.Current.GetHeroInfo((HeroID)item.HeroId);
                    if (h != null) {
                        itemObj.transform.Find("hero").GetComponent<Text>().text = h.Name;
                    }  
                    itemObj.transform.Find("kill").GetComponent<Text>().text = item.Kill + "";
                    // Shows carried over submitted, so Carry 3 and Submit 5 give "3/5".
                    itemObj.transform.Find("submit").GetComponent<Text>().text = item.Carry + "/" + item.Submit;
                    // The add friend button is hidden only on the local player's own row.
                    itemObj.transform.Find("addFriend").gameObject.SetActive(!(item.RoleId == RoleSystem.MyId));
                    if (item.BadgeId > 0)
                    {
                        Badge me = BadgeSystem.Current.GetBadgeInfo((BadgeID)item.BadgeId);
                        if (me != null)
                        {
                            // The badge's Icon string is parsed as an integer index; a non-numeric
                            // value makes Convert.ToInt32 throw, which stops the rows that follow
                            // from being built.
                            itemObj.transform.Find("hz").GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 3, Convert.ToInt32(me.Icon)));
                        }
                    }
                        

                    FunctionExtra.AddChildAndReset(list.transform, itemObj);
                    // GoldLabel comes from the local player's row; if no such row is built, it
                    // keeps its previous text.
                    if (item.RoleId == RoleSystem.MyId)
                    {
                        GoldLabel.text = item.Gold.ToString();
                    }
                }

            }
        }


        private void ShareClick()
        {
        }

        private void AdsClick()
        {
        }

        private void ReturnMainUI()
        {
            // Sends a level_enter_req with the fixed value 800 over Net; this method does not
            // close the window itself.
            Net.Send(new Cafe.NetPacket.level_enter_req(800));
        }
    }
}
