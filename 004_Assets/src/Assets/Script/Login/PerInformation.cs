/*
 * Shows the local player's name and badge. InitWindow loads the window layout, initUI caches the
 * image and text components by their paths, and onOpen refreshes them through InformationUpdate.
 * The badge sprite comes from the badge config's icon id. Sprite 1 of group 4,3 is the fallback,
 * used both when the player has no badge and when the config lookup returns null.
 */
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;

public class PerInformation : UIBaseWindow
{
    private Image headIcon;
    private Text name;
    private Image BadgeImage;
    private Text honorNum;
    private Text honorText;
    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2, 2, 21));
    }

    protected override void initUI()
    {
        base.initUI();
        headIcon = window.GetObjByPath("headIcon/Image").GetComponent<Image>();
        name = window.GetObjByPath("name").GetComponent<Text>();
        BadgeImage = window.GetObjByPath("BadgeImage").GetComponent<Image>();
        honorNum = window.GetObjByPath("honor/honorNum").GetComponent<Text>();
        honorText = window.GetObjByPath("honor/honorText").GetComponent<Text>();
    }

    protected override void onOpen()
    {
        InformationUpdate();
    }

    private void InformationUpdate()
    {
        // A badge id of 0 skips the config lookup and takes the same fallback sprite as a missing
        // config.
        var id = RoleSystem.Myself().Badge;
        if (id != 0)
        {
            // The config's Icon is converted to an int and used as the third part of the sprite's
            // ResId, so a config with Icon 7 loads ResId.mk(4, 3, 7).
            var badgeCfg = GameSystem.Singleton<BadgeSystem>.Current.GetBadgeInfo((BadgeID)id);
            if(badgeCfg!=null)
             BadgeImage.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 3, badgeCfg.Icon.ToInt32()));
            else
            {
                BadgeImage.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 3, 1));
            }
        }
        else
        {
            BadgeImage.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 3, 1));
        }
        // The name is set on every open, after the badge.
        name.text = RoleSystem.Myself().Name;
    }
}
