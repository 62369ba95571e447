/*
 * Draggable note button. When a drag starts, it builds an icon from its background and note
 * sprites, puts it under canv above all siblings, and moves it with the pointer; the icon is
 * destroyed when the drag ends. SetDrag or the inspector must provide canv and the sprites before
 * any drag. Dragging lets other code find the button under a root whose drag is in progress.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelvaBex.Managers.Res;

/// <summary>
/// 可拖动的音符按钮: 拖动时一个音符图标跟着手指, 落到格子上(UITwelveDrop等)由格子收下
/// </summary>
public class UIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject canv;
    public Sprite bgSprite;
    public Sprite iconSprite;
    public Color bgColor = Color.white;
    public Color iconColor = Color.white;
    public int target;
    GameObject dragObj;

    public bool IsDragging
    {
        get { return dragObj != null; }
    }

    public void SetDrag(ResId bg, ResId icon, Color bgColors, Color iconColors, int targets, GameObject cavs)
    {
        bgSprite = ResManager.Current.LoadSprite(bg);
        iconSprite = ResManager.Current.LoadSprite(icon);
        bgColor = bgColors;
        iconColor = iconColors;
        target = targets;
        canv = cavs;
    }

    // 音符图标: 底图加音符
    public GameObject MakeIcon()
    {
        var obj = new GameObject("note" + target);
        var bg = obj.AddComponent<Image>();
        // With raycasts not blocked, the icon under the finger does not hide the cells beneath it
        // from the pointer, so they can still receive the drop.
        obj.AddComponent<CanvasGroup>().blocksRaycasts = false;
        bg.sprite = bgSprite;
        bg.color = bgColor;
        var icon = new GameObject("icon").AddComponent<Image>();
        icon.transform.SetParent(obj.transform, false);
        icon.sprite = iconSprite;
        icon.color = iconColor;
        icon.SetNativeSize();
        return obj;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragObj = MakeIcon();
        dragObj.transform.SetParent(canv.transform, false);
        dragObj.transform.SetAsLastSibling();
        // Puts the icon at the pointer straight away instead of waiting for the first move.
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos;
        // Converts the screen point to a point on the canvas plane. If that conversion fails, the
        // icon stays where it was.
        if (dragObj != null && RectTransformUtility.ScreenPointToWorldPointInRectangle(canv.transform as RectTransform, eventData.position, eventData.pressEventCamera, out pos))
        {
            dragObj.transform.position = pos;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        OnEndDrag();
    }

    public void OnEndDrag()
    {
        if (dragObj != null)
        {
            Destroy(dragObj);
            dragObj = null;
        }
    }

    // root下正被拖着的音符
    public static UIDrag Dragging(GameObject root)
    {
        // Returns the first match. GetComponentsInChildren also checks root itself but skips
        // inactive objects.
        foreach (var drag in root.GetComponentsInChildren<UIDrag>())
        {
            if (drag.IsDragging)
            {
                return drag;
            }
        }
        return null;
    }
}
