/*
 * Shows an item icon with a name, plus a tip panel that appears while the icon is pressed and
 * hides when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex;

public class ItemIconController : MonoBehaviour
{
    public GameObject _itemTipObj;

    public Text _iconName;

    public Image _iconimg;

    void Start()
    {
        _itemTipObj.gameObject.SetActive(false);
    }

    public void GetItemInfo(ulong itemid, string info, string iconid,bool isclick = true)
    {
        // With isclick false, nothing is set, not even the icon.
        if (isclick)
        {
            // The handlers are assigned with =, so calling again replaces them rather than adding
            // more.
            EventTriggerListener.Get(this.gameObject).OnDown = onClickDownItemIcon;
            EventTriggerListener.Get(this.gameObject).OnExit = onClickExitItemIcon;
            _iconName.text = info;
            _iconimg.sprite = WelvaBex.Common.CommonDefine.GetItemSprite(iconid.ToInt32());
            transform.Find("Icon").GetComponent<Image>().sprite = WelvaBex.Common.CommonDefine.GetItemSprite(iconid.ToInt32());
            // The int Range excludes its max, so the shown number is 1 to 5.
            int i = UnityEngine.Random.Range(1, 6);
            transform.Find("Text").GetComponent<Text>().text = i.ToString(); 
        }
    }

    void onClickExitItemIcon(GameObject gameObject)
    {
        _itemTipObj.gameObject.SetActive(false);
    }


    void onClickDownItemIcon(GameObject gameObject)
    {
        _itemTipObj.gameObject.SetActive(true);
    }

}
