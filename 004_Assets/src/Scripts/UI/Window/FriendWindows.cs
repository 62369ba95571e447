/*
 * Runs a three-tab friends window covering the friend list, player search and incoming requests.
 * Each tab opener swaps the tab sprites, records the active page in pageType and shows only that
 * page. The friend and request tabs also ask the server for the friend list. Responses come back
 * through the Net and GameEvent listeners registered in initUI. RefreshFriendList and
 * RefreshRoleList rebuild only the list that belongs to the page named in pageType, so replies for
 * a hidden tab are ignored. Accept, reject, clear and add actions send requests through Net or
 * NetSystem and then either request the list again or update the row in place.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Cafe;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using WelvaBex.GUI.Common.Alert;
using WelvaBex.GUI.Common.Alert.Data;
using Cafe.NetPacket;
using System;
using Cafe.Model;
using WelvaBex.GUI.Common.FlyTip;

namespace Landemex.UI
{
    public class FriendWindows: UIBaseWindow
    {
        Button closeBut;
        GameObject friendList;
        GameObject findList;
        GameObject applyList;
        /// <summary>
        /// Pages and their tab buttons share indices 0 to 2, in the order main list, add friend,
        /// apply list.
        /// </summary>
        List<GameObject> pageList = new List<GameObject>();
        List<Button> pageBut = new List<Button>();
        Button selectBut;
        Button clearApply;

        /// <summary>
        /// Set by the tab openers and read by the refresh handlers to decide which list a reply
        /// rebuilds.
        /// </summary>
        Friendpage pageType;
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(ResId.WND, 2, 1));
        }
        protected override void initUI()
        {
            base.initUI();
            pageList.Add(window.GetObjByPath("mainPage"));
            pageList.Add(window.GetObjByPath("addFriend"));
            pageList.Add(window.GetObjByPath("applyList"));

            pageBut.Add(window.GetObjByPath("pg1").GetComponent<Button>());
            pageBut.Add(window.GetObjByPath("pg2").GetComponent<Button>());
            pageBut.Add(window.GetObjByPath("pg3").GetComponent<Button>());

            friendList = window.GetObjByPath("mainPage/friendList/Viewport/Content");
            findList = window.GetObjByPath("addFriend/findList/Viewport/Content");
            applyList = window.GetObjByPath("applyList/applyList/Viewport/Content");
            selectBut = window.GetObjByPath("addFriend/FindFile/find").GetComponent<Button>();
            clearApply = window.GetObjByPath("applyList/clear").GetComponent<Button>();
            MakeButton();

            // Two server messages and one game event all lead to the same rebuild, so the list
            // updates whichever of them arrives.
            Net.Listen(this, ID.S2C_FRIEND_LIST, RefreshFriendList);
            Net.Listen(this, ID.get_friend_list_rsp, RefreshFriendList);
            Net.Listen(this, ID.S2C_ROLE_SEARCH, RefreshRoleList);
            GameEvent.Listen(this, EventID.FriendList, RefreshFriendList);


            // Opening the main page here makes it the default tab and sends the first friend list
            // request.
            OpenMainPage();
        }

        void CloseAll() {
            for (int i = 0; i < pageList.Count; i++ ){
                pageList[i].gameObject.SetActive(false);
            }
        }

        void MakeButton() { 
            pageBut[0].onClick.AddListener(OpenMainPage);
            pageBut[1].onClick.AddListener(OpenAddFriend);
            pageBut[2].onClick.AddListener(OpenApplyList);
            selectBut.onClick.AddListener(SelectRoleList);
            clearApply.onClick.AddListener(ClearAllApply);
        }

        void OpenMainPage() {
            // The selected tab gets sprite 7 of group 26 and the other two get sprite 6, and the
            // other openers follow the same pattern.
            pageBut[0].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 7));
            pageBut[1].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            pageBut[2].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            CloseAll();
            pageType = Friendpage.mainPage;
            pageList[0].gameObject.SetActive(true);
            // The list is drawn only when the reply arrives in RefreshFriendList, not here.
            Cafe.GameSystem.Singleton<Cafe.NetSystem>.Current.Send(new get_friend_list_req());
        }

        void OpenAddFriend() {
            pageBut[0].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            pageBut[1].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResId.SPRITE, 26, 7));
            pageBut[2].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            CloseAll();
            pageList[1].gameObject.SetActive(true);
            // No request is sent for this tab; its content appears only after a search through
            // SelectRoleList.
            pageType = Friendpage.addFriend;
        }

        void OpenApplyList() {
            pageBut[0].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            pageBut[1].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset <Sprite>(ResId.mk(ResId.SPRITE, 26, 6));
            pageBut[2].transform.GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResId.SPRITE, 26, 7));
            CloseAll();
            pageType = Friendpage.applyList;
            pageList[2].gameObject.SetActive(true);
            Cafe.GameSystem.Singleton<Cafe.NetSystem>.Current.Send(new get_friend_list_req());
        }

        void RefreshFriendList(GameEvent e) {
            var request = e as get_friend_list_rsp;
            var roles = FriendSystem.GetFriends();
            if (pageType == Friendpage.mainPage) {
                // Existing rows are removed before new ones are added, so each reply replaces the
                // list rather than appending to it.
                friendList.transform.ClearChild();    
               
                foreach (var t in roles) {

                    var obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResId.WND, 1, 1)));
                    var req = RoleSystem.GetRole(t.RoleId);
                    obj.transform.Find("name").GetComponent<Text>().text = req.Name;
                    obj.transform.Find("honor/honorCount").GetComponent<Text>().text = "100000";
                    // The lambda captures this iteration's role, so each row's head button opens
                    // that row's friend info.
                    obj.transform.Find("head").GetComponent<Button>().onClick.AddListener(()=>{
                        UIManager.Current.ShowWindow<FriendInfoWindows>(null).meakUI(req.Id);
                    });
                    obj.GetComponent<Image>().SetNativeSize();
                    friendList.transform.AddChildAndReset(obj);
                }
            }

            if (pageType == Friendpage.applyList) {
                applyList.transform.ClearChild();

                // Pending applicants come from FriendSystem, and rows whose role RoleSystem can't
                // resolve are skipped.
                var players = FriendSystem.GetPendingPlayers();


                foreach (var p in players)
                {
                    var obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResId.WND, 1, 3)));
                    var req = RoleSystem.GetRole(p.RoleId);
                    if (req != null)
                    {
                        obj.transform.Find("name").GetComponent<Text>().text = req.Name;
                        obj.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {
                            // The first argument is 1 to accept and 0 to reject, and the list
                            // request that follows brings a reply that rebuilds this page.
                            Net.Send(new deal_apply_friend_req(1, (UInt32)req.Id));
                            Net.Send(new get_friend_list_req());
                        });
                        obj.transform.Find("No").GetComponent<Button>().onClick.AddListener(() => {
                            Net.Send(new deal_apply_friend_req(0, (UInt32)req.Id));
                            Net.Send(new get_friend_list_req());
                        });
                        applyList.transform.AddChildAndReset(obj);
                    }
                }

                    
            }
        }

        void ClearAllApply() {
            var datas = new MsgBoxData[] 
                {
                    new MsgBoxData("是", MsgBoxBtnType.Left),
                    new MsgBoxData("否", MsgBoxBtnType.Right)
                };
            UIManager.Current.ShowMessageBox("是否清空列表?", datas,
                    delegate(MsgBoxBtnType type)
                    {
                        // The right button does nothing, and any other button clears the list.
                        if (type == MsgBoxBtnType.Right)
                        {

                        }
                        else
                        {
                            // Removes the rows at once and then rejects every pending applicant
                            // with flag 0; unlike the per-row buttons, no list request follows.
                            applyList.transform.ClearChild();    

                            var roles = FriendSystem.GetPendingPlayers();
                            foreach (var t in roles)
                            {
                                
                                Net.Send(new deal_apply_friend_req(0, (UInt32)t.RoleId));
 
                            }
                        }
                    }, true, WindowLayer.TopMost);
        }

        void RefreshRoleList(GameEvent e) {

            // Search replies are ignored unless the add-friend tab is active.
            if (pageType == Friendpage.addFriend) {
                var req = (object)e as S2C_ROLE_SEARCH;
                findList.transform.ClearChild();

                foreach (var result in req.results) {
                    // Results with a role_id of 0 or less get no row.
                    if (result.role_id > 0) {
                        var g = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResId.WND, 1, 2)));
                        g.GetComponentInChildren<Text>().text = result.role_name;
                        Button addBut = g.GetComponentInChildren<Button>();
                        // The foreach variable and addBut are new on each iteration, so each add
                        // button sends its own row's name and disables its own button.
                        addBut.onClick.AddListener(() => AddFriend(result.role_name, addBut));
                        findList.transform.AddChildAndReset(g);
                    }
                }
            }

        }

        void AddFriend(String name, Button but) {
            Cafe.GameSystem.Singleton<Cafe.NetSystem>.Current.Send(new apply_friend_req(name));
            // Grays the image, then destroys only the Button component and keeps its GameObject,
            // so the row stays visible but can't send a second request.
            but.GetComponent<Image>().SetGrayScale(true);
            UnityEngine.Object.Destroy(but);
            FlyTip.Fly("添加成功",UnityEngine.Color.white);
        }

        void SelectRoleList() {
            // The search term is read from the input field when the button is clicked, and the
            // results arrive later through RefreshRoleList.
            Cafe.GameSystem.Singleton<Cafe.NetSystem>.Current.Send(new C2S_ROLE_SEARCH(window.GetObjByPath("addFriend/FindFile").GetComponent<InputField>().text));
        }

    }
}
