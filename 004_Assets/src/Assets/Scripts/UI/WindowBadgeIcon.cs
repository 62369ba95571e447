/*
 * Badge window that lists every badge with its name and icon, marks the equipped and owned ones,
 * and shows owned/total. Clicking an owned badge sends a select request and clicking an unowned
 * one sends a gain request; the list is rebuilt on open and whenever the matching gain or select
 * reply arrives, and those listeners are dropped on close.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe.Model;
using Cafe;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;

public class BadgeIconWindows : UIBaseWindow
{
    Text getNum;
    GameObject badgeList;

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2, 2, 10));
    }

    protected override void initUI()
    {
        base.initUI();

        getNum = window.GetObjByPath("Honor/honorNumber").GetComponent<Text>();
        badgeList = window.GetObjByPath("BadgeIconList/Viewport/Content");
    }

    protected override void onOpen()
    {
        base.onOpen();

        MakeBadgeList();

        // Both replies rebuild through the GameEvent overload at the end, which discards the event
        // and redraws everything.
        Net.Listen(this, Cafe.NetPacket.ID.S2C_BADGE_GAIN, MakeBadgeList);
        Net.Listen(this, Cafe.NetPacket.ID.S2C_BADGE_SELECT, MakeBadgeList);
    }

    protected override void onClose()
    {
        base.onClose();
        Net.Unlisten(this);
    }

    //获得徽章列表
    protected void MakeBadgeList()
    {
        FunctionExtra.ClearChild(badgeList.transform);
        Badge[] badgeinfos = GameSystem.Singleton<BadgeSystem>.Current.GetBadgeInfos();
        int hasNum = 0;
        foreach (Badge temBadge in badgeinfos)
        {
            var badge1 = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 10)));
            badge1.transform.Find("badgeName").GetComponent<Text>().text = temBadge.Name;
            // Icon ids are offset by 1000, so an Icon string "5" loads sprite 1005; a non-numeric
            // string makes int.Parse throw.
            badge1.transform.Find("badgeIcon").GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 3, int.Parse(temBadge.Icon) + 1000));
            var btn = badge1.GetComponent<Button>();
            // The equipped check comes first, so the equipped badge gets no click listener and is
            // counted whether or not HasBadge reports it.
            if (RoleSystem.Myself().Attr.Badge == (uint)temBadge.Id)
            {
                badge1.transform.Find("badgeUse").gameObject.SetActive(true);
                hasNum++;
            }
            else if (GameSystem.Singleton<BadgeSystem>.Current.HasBadge(temBadge.Id))
            {
                badge1.transform.Find("badgeHas").gameObject.SetActive(true);
                btn.onClick.AddListener(() =>
                {
                    SelectBadge(temBadge);
                });
                hasNum++;
            }
            else
            {
                btn.onClick.AddListener(() =>
                {
                    GetBadge(temBadge);
                });
            }
            FunctionExtra.AddChildAndReset(badgeList.transform, badge1);
        }
        // E.g. 3 equipped or owned badges out of 10 show "3/10".
        getNum.text = hasNum + "/" + badgeinfos.Length;
    }

    private void SelectBadge(Badge badge)
    {
        Net.Send(new Cafe.NetPacket.C2S_BADGE_SELECT((uint)badge.Id));
    }

    private void GetBadge(Badge badge)
    {
        Net.Send(new Cafe.NetPacket.C2S_BADGE_GAIN((uint)badge.Id));
    }

    void MakeBadgeList(GameEvent e)
    {
        MakeBadgeList();
    }
}
