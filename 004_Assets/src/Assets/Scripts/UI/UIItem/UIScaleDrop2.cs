/*
 * Staff-position drop target that holds at most one note. OnDrop takes the dragged note's value,
 * shows a copy of its icon as a child and reports the value to the window. A click hands the value
 * back through ReButton and empties the slot. isRight compares the held value with this slot's
 * pos.
 */
using Landemex.UI;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 五线谱上的一个位置: 拖入一个音符, 音符值等于本位置为对; 点击把音符退回它的按钮
/// </summary>
public class UIScaleDrop2 : MonoBehaviour, IDropHandler, IPointerClickHandler
{
    int pos;
    /// <summary>
    /// Stays -1 while the slot is empty.
    /// </summary>
    int value = -1;
    GameObject note;
    GameWindowBase window;

    public void SetInfo(int pos, GameWindowBase window)
    {
        this.pos = pos;
        this.window = window;
    }

    public void OnDrop(PointerEventData eventData)
    {
        var drag = UIDrag.Dragging(window.Window.gameObject);
        if (drag == null || note != null)
        {
            return;
        }
        value = drag.target;
        note = drag.MakeIcon();
        note.transform.SetParent(transform, false);
        window.onDrop(value);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (note != null)
        {
            window.ReButton(value);
            Clear();
        }
    }

    public bool isEmp()
    {
        return note == null;
    }

    public bool isRight()
    {
        return note != null && value == pos;
    }

    public void Clear()
    {
        if (note != null)
        {
            Destroy(note);
        }
        note = null;
        value = -1;
    }
}
