/*
 * A drag handler: when a drag starts it spawns a tinted icon copy under the canvas given to
 * SetDrag and keeps it under the pointer. On drop it runs the stored action and destroys both the
 * drag copy and the object passed in as delObj. SetDrag must be called before dragging so that
 * canv, action and the icon are set. The parameterless OnEndDrag removes only the drag copy,
 * without running the action or destroying delObj.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelvaBex.Managers.Res;
using UnityEngine.Events;
using System;
using Cafe.Model;

public class ScaleDrag :  MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

    public GameObject canv;
    GameObject dragObj;
    RectTransform dragObjRect;
    public Sprite bgSprite;
    public Sprite iconSprite;
    public Color bgColor = Color.white;
    public Color iconColor = Color.white;
    public int target;
    Action action;
    GameObject delObj;
    // Use this for initialization
    void Start () {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The canvas rect is the plane that ObjFollowMouse projects pointer positions onto.
        dragObjRect = canv.transform as RectTransform;
        GameObject go = ResManager.Current.LoadPrefab(ResId.mk(ResType.UI, 10000, 32));
        dragObj = Instantiate(go);
        // The root image is made fully transparent, so only the first child's icon shows, tinted
        // with a fixed colour and sized to its sprite.
        dragObj.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        dragObj.transform.GetChild(0).GetComponent<Image>().sprite = iconSprite;
        dragObj.transform.GetChild(0).GetComponent<Image>().color = new Color(195f / 255f, 35f / 255f, 97f / 255f);
        dragObj.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        // SetParent with false keeps the prefab's local values, and SetAsLastSibling draws the
        // copy above the canvas's other children.
        dragObj.transform.SetParent(canv.transform, false);
        dragObj.transform.SetAsLastSibling();
        ObjFollowMouse(eventData);
    }

    public void SetDrag(Sprite sprite,GameObject cavs, GameObject delObjs, int targets, Action _action)
    {
        iconSprite = sprite;
        canv = cavs;
        action = _action;
        delObj = delObjs;
        target = targets;
    }

    public void OnDrag(PointerEventData eventData)
    {
        ObjFollowMouse(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Only a drag that created a copy runs the action and deletes delObj.
        if (dragObj != null)
        {
            action();
            Destroy(delObj);
            Destroy(dragObj);
        }
    }

    public void OnEndDrag()
    {

        if (dragObj != null)
        {
            Destroy(dragObj);
        }
    }

    void ObjFollowMouse(PointerEventData eventData)
    {
        if (dragObj != null)
        {
            RectTransform rt = dragObj.GetComponent<RectTransform>();
            Vector3 globalMousePos;
            // Projects the screen point onto the canvas plane through the press camera; if the
            // projection fails, the copy stays where it was, and its rotation matches the canvas
            // so it lies flat in it.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(dragObjRect, eventData.position, eventData.pressEventCamera, out globalMousePos))
            {
                rt.position = globalMousePos;
                rt.rotation = dragObjRect.rotation;
            }
        }
    }
}
