/*
 * Forwards pointer presses and releases on this UI object to the down and up callbacks, so both
 * should be assigned before any pointer event arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonUP : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public System.Action down;
    public System.Action up;

    int key = 0;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        up();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        down();
    }

}
