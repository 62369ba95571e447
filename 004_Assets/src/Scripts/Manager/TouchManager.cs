/*
 * Each frame, passes the screen position of every touch that began this frame to TouchNpc, unless
 * the event system reports the pointer over a UI object. Touches that are moving or ending are
 * ignored.
 */
using WelvaBex.Managers.Base;
using WelvaBex.Managers.SingletonMono;
using WelvaBex.Managers.UI.MainUI;
using MyLibrary.Request;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Cafe.GUI.Dlg;
using Cafe;
public class TouchManager : MgrBase<TouchManager>
{
    float times = 1;
    void Update()
    {
        // Needs an EventSystem in the scene. The call with no argument checks the default pointer,
        // not each touch id.
        if (Input.touchCount > 0 && !EventSystem.current.IsPointerOverGameObject())
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    TouchNpc(Input.GetTouch(i).position);
                }
            }

        }
    }

    private void TouchNpc(Vector2 touchPos)
    {
    }

    private void EmptyTouch()
    {
    }
}
