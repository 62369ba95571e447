/*
 * Fills an award slot from either an item prototype or a bare item id. Awake binds the Icon,
 * Quality and Count children by path, replacing any references set in the inspector.
 */
using Cafe.Model;
using WelvaBex;
using WelvaBex.Common;
using UnityEngine;
using UnityEngine.UI;

public class AwardItemInfo : MonoBehaviour
{
    public Image Icon;
    public Image Quality;
    public Text Count;

    private ItemPrototype _item;

    private int _iconId;

    /// <summary>
    /// The prototype form shows the quality frame from the UI asset set, stores the prototype and
    /// its id, and enables the slot's button.
    /// </summary>
    public void GetItemInfo(ItemPrototype iteminfo, int count)
    {
        Icon.sprite = WelvaBex.Common.CommonDefine.GetItemSprite((int)iteminfo.Id);
        Icon.SetNativeSize();
        Quality.sprite = WelvaBex.Common.CommonDefine.GetQualitySprite((uint)(int)iteminfo.Quality, AssetManager.AssetEnums.UI);
        Quality.SetNativeSize();
        Count.text = count.ToString();
        Count.gameObject.SetActive(count > 0);
        _iconId = (int)iteminfo.Id;
        _item = iteminfo;
        gameObject.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// The id-only form has no quality, so it hides the frame and disables the button. In both
    /// forms a count of zero or less hides the label.
    /// </summary>
    public void GetItemInfo(int id, int count)
    {
        Icon.sprite = WelvaBex.Common.CommonDefine.GetItemSprite(id);
        Icon.SetNativeSize();

        Count.gameObject.SetActive(count > 0);
        Count.text = count.ToString();
        gameObject.GetComponent<Button>().enabled = false;

        Quality.gameObject.SetActive(false);
    }

    void Awake()
    {
        Icon = gameObject.GetComponentByPath<Image>("Icon");
        Quality = gameObject.GetComponentByPath<Image>("Quality");
        Count = gameObject.GetComponentByPath<Text>("Count");
    }

    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(OnClickBtn);
    }

    void OnClickBtn()
    {
    }

}
