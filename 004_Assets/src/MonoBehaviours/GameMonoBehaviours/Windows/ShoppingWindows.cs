/*
 * Shop window with tabs: a daily item shelf, a bag upgrade panel, and two tabs that open
 * NoticeWindows. currPage tracks the visible panel, and each tab switch hides the previous one
 * first. Bag upgrades go out as a C2S_BAG_LEVELUP packet. The S2C_BAG_LEVELUP reply, listened for
 * in initUI, refreshes the upgrade panel only if that panel is still shown. initUI wires the
 * buttons, panels and network handler, so it has to run before the window opens.
 */
using System;
using System.Collections.Generic;
using Cafe;
using Cafe.Model;
using Cafe.NetPacket;
using WelvaBex.GUI.Common;
using WelvaBex.GUI.Common.FlyTip;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class ShoppingWindows : UIBaseWindow
{
    Button prop;
    Button spyCoin;
    Button codeCase;
    Button dayShopBtn, moneyBtn, PackageBtn, updateBagBtn;
    Text title;
    GameObject buyItem;
    GameObject buyItemList;
    GameObject buySpy;
    GameObject buyBox;
    GameObject bagUp;
    Text currBagLevel;
    Button updateBut;
    Text ut1, ut2;

    List<SellItem> Example = new List<SellItem>();
    /// <summary>
    /// Panel currently shown; null until the first tab switch.
    /// </summary>
    GameObject currPage;
    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk((int)ResKind.UIRes, 2, 5));
    }

    protected override void initUI()
    {
        base.initUI();
        dayShopBtn = window.GetObjByPath("btn1").GetComponent<Button>();
        moneyBtn = window.GetObjByPath("btn2").GetComponent<Button>();
        PackageBtn = window.GetObjByPath("btn3").GetComponent<Button>();
        updateBagBtn = window.GetObjByPath("btn4").GetComponent<Button>();
        buyItem = window.GetObjByPath("itemList");
        buyItemList = window.GetObjByPath("itemList/itemList");
        title = window.GetObjByPath("title").GetComponent<Text>();
        buySpy = window.GetObjByPath("buySpy");
        buyBox = window.GetObjByPath("buyBox");
        bagUp = window.GetObjByPath("BagUp");
        currBagLevel = window.GetObjByPath("BagUp/level").GetComponent<Text>();
        updateBut = window.GetObjByPath("BagUp/updateBtn").GetComponent<Button>();
        ut1 = window.GetObjByPath("BagUp/updateBtn/ut1").GetComponent<Text>();
        ut2 = window.GetObjByPath("BagUp/updateBtn/ut2").GetComponent<Text>();
        Net.Listen(this, Cafe.NetPacket.ID.S2C_BAG_LEVELUP, BagLevelUpCallBack);
        // Listeners are attached here, not in onOpen, so each initUI call adds one set and opening
        // the window adds none.
        MakeButton();

    }
    protected override void onOpen()
    {
        // Every opening resets to the daily shelf with the other panels hidden.
        buySpy.SetActive(false);
        buyBox.SetActive(false);
        bagUp.SetActive(false);
        StoreClick();
    }


    private void MakeButton()
    {
        dayShopBtn.onClick.AddListener(StoreClick);
        moneyBtn.onClick.AddListener(OpenNotice);
        PackageBtn.onClick.AddListener(OpenNotice);
        updateBagBtn.onClick.AddListener(BagUp);
        updateBut.onClick.AddListener(SendUpdateBag);
    }

    private void OpenNotice()
    {
        WelvaBex.Managers.UI.UIManager.Current.ShowWindow<NoticeWindows>();
    }
    private void StoreClick()
    {
        if (currPage != null)
        {
            currPage.SetActive(false);
        }
        buyItem.SetActive(true);
        currPage = buyItem;
        showItem();
    }
    private void BagUp()
    {
        if (currPage != null)
        {
            currPage.SetActive(false);
        }
        bagUp.SetActive(true);
        currPage = bagUp;
        var bagLevel = Cafe.RoleSystem.Myself().BagLevel;
        int level = (int)bagLevel;
        currBagLevel.text = level + "";
        // Label for the next level, e.g. level 2 shows lv3. The cost text is a fixed 3000.
        ut1.text = "升级背包到lv" + (level + 1);
        ut2.text = "3000";
        // At level 3 the upgrade button is hidden.
        if (level == 3)
        {
            updateBut.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same text updates as BagUp, but driven by the level in the server reply instead of the local
    /// role.
    /// </summary>
    private void RefreshUpdatePage(int level)
    {
        currBagLevel.text = level + "";
        ut1.text = "升级背包到lv" + (level + 1);
        ut2.text = "3000";
        if (level == 3)
        {
            updateBut.gameObject.SetActive(false);
        }
    }
    private void BagUpClick()
    {
    }

    private void showItem()
    {
        // Old entries are removed before rebuilding, so switching back to this tab does not
        // duplicate the list.
        buyItemList.transform.ClearChild();
        // The shelf id follows the weekday. DayOfWeek runs from 0 (Sunday) to 6, so Sunday reads
        // shelf 60000 and Saturday reads 60006; the % 7 leaves that range unchanged.
        var items = GameSystem.Singleton<MallSystem>.Current.GetShelfItems((MallShelf.ID)((int)DateTime.Today.DayOfWeek % 7 + 60000));
        for (int i = 0; i < items.Length; i++)
        {
            // item is declared inside the loop, so each button's lambda captures its own entry.
            var item = items[i];
            var _go = UnityEngine.Object.Instantiate(ResManager.Current.LoadPrefab(ResId.mk((int)ResKind.UIRes, (int)ResKind.UIEvent, 5)));
            window.GetObjByPath("name", _go).GetComponent<Text>().text = item.Name;
            window.GetObjByPath("money", _go).GetComponent<Text>().text = item.Price + "";
            var btn = window.GetObjByPath("Image", _go).GetComponent<Button>();
            btn.image.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.Parse(item.Icon));
            btn.onClick.AddListener(() =>
            {
                Shopping(item);
            });
            buyItemList.transform.AddChildAndReset(_go);
        }
    }
    private void SendUpdateBag()
    {
        Net.Send(new Cafe.NetPacket.C2S_BAG_LEVELUP());
    }

    private void BagLevelUpCallBack(Cafe.GameEvent e)
    {
        // Replies that arrive while another tab is open are dropped without updating any text.
        if (currPage == bagUp)
        {
            var data = e as Cafe.NetPacket.S2C_BAG_LEVELUP;
            RefreshUpdatePage((int)data.bagLevel);
        }
    }

    private void Shopping(SellItem item)
    {
        // The success tip is shown before Buy is called and does not depend on its result.
        FlyTip.Fly("成功购买:" + item.Name, Color.white);
        MallSystem.Buy(item.Id, 1);
    }

}
