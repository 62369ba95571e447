/*
 * Shows a pooled quick-access popup for one item, filled through SetInfo, which attaches or
 * re-enables an ItemQuickAccessTimeManager on the same GameObject and then redraws. Type 1 shows
 * the fight-power title and the equip label, and any other type shows the goods label instead.
 * While enabled, the widget closes on role-info or item-slot events, and the timer manager can
 * also close it through CloseEvent. Closing hands the GameObject to ObjPoolUtil.DeSpawn.
 */
using Cafe.Model;
using WelvaBex.Common;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using NetPacket = Cafe.NetPacket;
using WelvaBex.Managers.ObjectBool;

/// <summary>
/// 道具快捷栏
/// </summary>
public class ItemQuickAccessWidget : MonoBehaviour
{
    private Text _equipText;
    private Image _qualityImage;
    private Image _equipImage;
    private Text _fightText;
    private Button _zhuangbeiButton;
    private Image _zhuangbeImage;

    private GameObject _titleGameObject;
    private GameObject _equipTextGameObject;
    private GameObject _goodsTextGameObject;

    private Item _item;

    private ItemQuickAccessTimeManager _timerManager;

    private int _type;

    void Awake()
    {
        _equipText = WelvaBex.U3DUtil.GetComponentByPath<Text>(gameObject, "EquipText");
        _qualityImage = WelvaBex.U3DUtil.GetComponentByPath<Image>(gameObject, "ItemIcon/Quality");
        _equipImage = WelvaBex.U3DUtil.GetComponentByPath<Image>(gameObject, "ItemIcon/EquipImage");
        _fightText = WelvaBex.U3DUtil.GetComponentByPath<Text>(gameObject, "Title/FightText");
        _zhuangbeiButton = WelvaBex.U3DUtil.GetComponentByPath<Button>(gameObject, "ZhuangbeiButton");
        _zhuangbeImage = WelvaBex.U3DUtil.GetComponentByPath<Image>(gameObject, "ZhuangbeiButton");
        _titleGameObject = WelvaBex.U3DUtil.GetObjByPath(gameObject, "Title");
        _equipTextGameObject = WelvaBex.U3DUtil.GetObjByPath(gameObject, "ZhuangbeiButton/equipText");
        _goodsTextGameObject = WelvaBex.U3DUtil.GetObjByPath(gameObject, "ZhuangbeiButton/goodsText");
        // The listener is added once in Awake, so reusing a pooled instance does not stack click
        // handlers.
        _zhuangbeiButton.onClick.AddListener(OnClickZhuangbei);
    }

    void OnEnable ()
    {
        // Listening starts in OnEnable and stops in OnDisable, so an inactive pooled instance gets
        // no events and each re-enable registers again.
        Cafe.GameEvent.Listen(this, EventID.RoleInfoPatched, OnEventRoleInfoPatched);
        GameEvent.Listen(this, EventID.ItemSlotDirty, ItemSlotChanged);
    }

    void OnDisable()
    {
        GameEvent.Unlisten(this);
    }

    void OnDestroy()
    {
        GameEvent.Unlisten(this);
    }

    void OnEventRoleInfoPatched(GameEvent e)
    {
        // Closes on any patch without checking which item changed.
        close();
    }

    private void ItemSlotChanged(GameEvent e)
    {
        close();
    }

    public void IsAddTimeManager()
    {
        // The component is added only on the first call; later calls reuse it, enable it again and
        // reassign CloseEvent.
        if(_timerManager == null)
        {
            _timerManager = transform.gameObject.AddComponent<ItemQuickAccessTimeManager>();
        }

        _timerManager.enabled = true;
        _timerManager.CloseEvent = close;

        _timerManager.SetInfo(_zhuangbeImage);
    }

    private void close()
    {
        WelvaBex.Managers.ObjectBool.ObjPoolUtil.DeSpawn(gameObject);
    }
	
    public void SetInfo(int type, Item item)
    {
        // Runs before the fields are set, so _timerManager exists before the button can be
        // clicked.
        IsAddTimeManager();

        _type = type;

        _item = item;

        UpUI();
    }

    private void UpUI()
    {
        // Both branches set the name, the quality sprite (with 51) and the icon; only type 1 also
        // fills in the fight power.
        if(_type == 1)
        {
            _equipText.text = _item.Name;
            _qualityImage.sprite = CommonDefine.GetQualitySprite((uint)_item.Quality, 51);
            _equipImage.sprite = CommonDefine.GetItemSprite((int)_item.ProtoId);
            _fightText.text = _item.FightPower.ToString();
        }
        else
        {
            _equipText.text = _item.Name;
            _qualityImage.sprite = CommonDefine.GetQualitySprite((uint)_item.Quality, 51);
            _equipImage.sprite = CommonDefine.GetItemSprite((int)_item.ProtoId);
        }

        // For example, type 2 hides Title and equipText and shows goodsText.
        _titleGameObject.SetActive(_type == 1);
        _equipTextGameObject.SetActive(_type == 1);
        _goodsTextGameObject.SetActive(_type != 1);
    }

    private void OnClickZhuangbei()
    {
        if(_type == 1)
        {
            _timerManager.enabled = false;
        }
        else
        {
            // Sends the item Id as ulong with a count of 1u. The widget does not close itself
            // here.
            Cafe.GameSystem.Singleton<NetSystem>.Current.Send(new NetPacket.use_goods_req((ulong)_item.Id, 1u));

            _timerManager.enabled = false;
        }
    }
}
