/*
 * Warehouse window: initUI finds the list content and the name label once, and each onOpen clears
 * the list and rebuilds it from every item in the backpack (Filter.All). Each item gets its
 * prototype's icon, its quantity as text, a hidden delete button and a click handler that shows
 * the prototype's name.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;
using Cafe.Model.Inventory;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

namespace Landemex.UI
{
    /// <summary>
    /// 仓库: 背包里的所有道具和数量, 点击显示名字
    /// </summary>
    public class WarehouseWindows : UIBaseWindow
    {
        GameObject itemList;
        Text itemName;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 17));
        }

        protected override void initUI()
        {
            base.initUI();
            itemList = window.GetObjByPath("ItemList/Viewport/Content");
            itemName = window.GetObjByPath("ItemName").GetComponent<Text>();
        }

        protected override void onOpen()
        {
            base.onOpen();
            FunctionExtra.ClearChild(itemList.transform);
            itemName.text = string.Empty;
            foreach (Item item in InventorySystem.GetBackpack().GetItems(Backpack.Filter.All))
            {
                ItemPrototype proto = InventorySystem.GetItemPrototype(item.ProtoId);
                var go = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 6)));
                // proto.Icon must hold a decimal integer; otherwise int.Parse throws, and the
                // remaining items are not built.
                go.transform.Find("icon").GetComponent<Image>().sprite = ResManager.Current.LoadAsset(ResId.mk(4, 13, int.Parse(proto.Icon))).LoadSprite();
                go.transform.Find("del").gameObject.SetActive(false);
                go.GetComponentInChildren<Text>().text = item.Quantity.ToString();
                // proto is declared inside the loop, so each handler keeps its own prototype.
                go.GetComponentInChildren<Button>().onClick.AddListener(() => itemName.text = proto.Name);
                FunctionExtra.AddChildAndReset(itemList.transform, go);
            }
        }
    }
}
