/*
 * Skin gallery window: initUI finds the list content node and the name label once, and each onOpen
 * clears the list and rebuilds it, so reopening never duplicates items. For every skin the skin
 * system returns, a list item prefab is instantiated and given the skin's icon. The item is greyed
 * when the player does not own that skin, and clicking it writes the skin's name into the label.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

namespace Landemex.UI
{
    /// <summary>
    /// 皮肤屋: 列出所有皮肤(未拥有的置灰), 点击显示名字
    /// </summary>
    public class SkinhouseWindows : UIBaseWindow
    {
        GameObject skinList;
        Text skinName;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 16));
        }

        protected override void initUI()
        {
            base.initUI();
            skinList = window.GetObjByPath("SkinList/Viewport/Content");
            skinName = window.GetObjByPath("SkinName").GetComponent<Text>();
        }

        protected override void onOpen()
        {
            base.onOpen();
            FunctionExtra.ClearChild(skinList.transform);
            skinName.text = string.Empty;
            foreach (HeroSkin skin in GameSystem.Singleton<SkinSystem>.Current.GetSkinInfos())
            {
                var item = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 7)));
                item.GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.ParseOne(skin.Icon));
                item.GetComponent<Image>().SetGrayScale(!GameSystem.Singleton<SkinSystem>.Current.HasSkin(skin.Id));
                // Copied into a local so each click handler captures this item's own name.
                var name = skin.Name;
                item.GetComponent<Button>().onClick.AddListener(() => skinName.text = name);
                FunctionExtra.AddChildAndReset(skinList.transform, item);
            }
        }
    }
}
