/*
 * Shows one award as an icon, a quality frame and a quantity badge, and raises OnClickItemIcon
 * when clicked. Values can come from an inventory item id or an item prototype id, or be set
 * directly through the properties. Before Awake the setters only store values; after it they
 * refresh the matching visual at once. Start draws everything once, and Invalidate defers a full
 * redraw to the next Update. The drop item type chooses which sprite lookup the icon and quality
 * use, and any other type hides those images.
 */
using Cafe;
using Cafe.Model;
using WelvaBex.Common;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AwardIconWidget : MonoBehaviour, IPointerClickHandler
{
    public Image Icon;
    public Text QuantityLabel;
    public Image QualityImage;

    public event System.Action<AwardIconWidget> OnClickItemIcon;

    private ulong _id;
    private int _protoId;
    private int _type;
    private int _quality;
    private int _quantity;

    /// <summary>
    /// _dirty requests a redraw on the next Update. _initialized becomes true in Awake, and from
    /// then on the property setters update visuals immediately.
    /// </summary>
    private bool _dirty;
    private bool _initialized;

    public ulong Id
    {
        get
        {
            return _id;
        }
        set
        {
            // Equal values return early, so assigning the same id again does not reload the item.
            if (_id == value)
                return;

            _id = value;
            if (this._initialized)
            {
                SetId(_id);
            }
        }
    }
    public int ProtoId
    {
        get { return _protoId; }
        set
        {
            if (_protoId == value)
                return;
            _protoId = value;
            if (this._initialized)
                SetProtoId(_protoId);
        }
    }
    public int Type
    {
        get { return _type; }
        set
        {
            if (_type == value)
                return;

            _type = value;
            // A type change only schedules a redraw, because both the icon and the quality sprite
            // depend on the type.
            if (this._initialized)
                Invalidate();
        }
    }
    public int Quality
    {
        get { return _quality; }
        set
        {
            if (_quality == value)
                return;

            _quality = value;
            // Quality is handed over as text: item and resource types parse it back to a number,
            // while pets use the string directly.
            if (this._initialized)
                SetQuality(_quality.ToString());
        }
    }
    public int Quantity
    {
        get { return _quantity; }
        set
        {
            if (_quantity == value)
                return;

            _quantity = value;
            if (this._initialized)
                SetQuantity(_quantity);
        }
    }

    public AwardIconWidget()
    {
        Clear();
    }

    /// <summary>
    /// Resets every field and hides the icon, the quality image and the quantity badge, since empty
    /// strings and zero leave the sprites null and the count non-positive.
    /// </summary>
    public void Clear()
    {
        _id = 0;
        _protoId = 0;
        _type = 0;
        _quality = 0;
        _quantity = 0;
        _dirty = false;

        SetIcon(string.Empty);
        SetQuality(string.Empty);
        SetQuantity(0);


    }

    void Awake()
    {
        _initialized = true;
    }

    void Start()
    {
        Draw();
    }
    void Update()
    {
        if (_dirty)
        {
            // The flag is cleared before drawing, so a redraw requested during Draw still runs on
            // the following frame.
            _dirty = false;
            Draw();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClickItemIcon != null)
            OnClickItemIcon.Invoke(this);
    }


    public void Invalidate()
    {
        _dirty = true;
    }

    void Draw()
    {
        // An inventory id takes priority over a prototype id, and the prototype lookup runs only
        // when no id is set.
        if (_id > 0)
        {
            SetId(_id);
        }
        else if (_protoId > 0)
        {
            SetProtoId(_protoId);
        }

        // The icon, quality and quantity are then applied from the fields as they stand, after the
        // lookup above may have updated _protoId and _quality.
        SetIcon(_protoId.ToString());
        SetQuality(_quality.ToString());
        SetQuantity(_quantity);
    }

    void SetIcon(string prefab)
    {
        if (this.Icon != null)
        {
            Sprite sp = null;
            // An empty name skips the lookup and leaves sp null, so the icon is hidden.
            if (prefab.Length > 0)
            {
                switch (_type)
                {
                    case (int)GameEnum.DropItemType.PLAYERRESOURCE:
                    case (int)GameEnum.DropItemType.ITEM:
                    case (int)GameEnum.DropItemType.PET:
                        sp = CommonDefine.GetItemSprite(prefab.ToInt32());
                        break;

                }
                if (sp != null)
                {
                    // A copy of the looked-up sprite is assigned rather than the sprite itself.
                    Icon.sprite = UnityEngine.Object.Instantiate(sp);
                    Icon.SetNativeSize();
                }

            }
            Icon.gameObject.SetActive(sp != null);
        }
    }
    void SetQuantity(int value)
    {
        if (this.QuantityLabel != null)
        {
            // Only positive counts write text. For zero or less the badge's parent is hidden and
            // the old text stays, so 5 shows "5" while 0 hides the badge.
            if (value > 0)
                QuantityLabel.text = value.ToString();

            this.QuantityLabel.transform.parent.gameObject.SetActive(value > 0);
        }
    }
    void SetQuality(string prefab)
    {
        if (this.QualityImage != null)
        {
            Sprite sp = null;
            if (prefab.Length > 0)
            {
                switch (_type)
                {
                    case (int)GameEnum.DropItemType.PLAYERRESOURCE:
                    case (int)GameEnum.DropItemType.ITEM:
                        sp = CommonDefine.GetQualitySprite(prefab.ToUint());
                        break;
                    case (int)GameEnum.DropItemType.PET:
                        sp = AssetManager.GetPetSprite(prefab);
                        break;

                }
                if (sp != null)
                {
                    QualityImage.sprite = UnityEngine.Object.Instantiate(sp);
                    QualityImage.SetNativeSize();
                }

            }
            QualityImage.gameObject.SetActive(sp != null);
        }
    }
    void SetId(ulong itemId)
    {
        var item = Cafe.InventorySystem.GetItem((Cafe.Model.ItemID)itemId);
        if (item != null)
        {
            // _protoId is written to the field directly, while Quality and Quantity go through
            // their setters so their visuals refresh once initialized. An unknown id leaves
            // everything unchanged.
            _protoId = (int)item.ProtoId;
            SetIcon(item.ProtoId.ToString());
            Quality = (int)item.Quality;
            Quantity = item.Quantity.ToInt32();
        }

    }
    void SetProtoId(int protoId)
    {
        var itemp = Cafe.InventorySystem.GetItemPrototype((Cafe.Model.ItemPrototype.ID)protoId);
        if (itemp != null)
        {
            // The prototype path sets the icon and quality but leaves the quantity as it is.
            SetIcon(itemp.Id.ToString());
            Quality = (int)itemp.Quality;
        }

    }
}
