/*
 * Forwards Unity EventSystem pointer and drag callbacks on its GameObject to delegate fields that
 * other code assigns. Pointer handlers get the GameObject, and drag handlers get the raw
 * PointerEventData. An event whose field is null is dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate OnClick;
    public VoidDelegate OnDown;
    public VoidDelegate OnEnter;
    public VoidDelegate OnExit;
    public VoidDelegate OnUp;

    /// <summary>
    /// Drag handlers take the event data, which carries the pointer position and per-frame delta
    /// that the GameObject-only pointer delegates don't pass on.
    /// </summary>
    public System.Action<PointerEventData> onBeginDrag;
    public System.Action<PointerEventData> onEndDrag;
    public System.Action<PointerEventData> onDrag;

    /// <summary>
    /// Returns the listener already on go or adds one, so repeated calls share one instance.
    /// Assigning a field with = replaces any earlier handler, while += chains them.
    /// </summary>
    static public EventTriggerListener Get(GameObject go)
    {
        var listener =  go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
            OnClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnDown != null)
            OnDown(gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (OnEnter != null)
            OnEnter(gameObject);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (OnExit != null)
            OnExit(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnUp != null)
            OnUp(gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData);
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
            onEndDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
            onBeginDrag(eventData);
    }
}
