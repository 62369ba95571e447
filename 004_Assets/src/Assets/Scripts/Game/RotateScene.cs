/*
 * Turns the object named CAM about the Y axis as the child scrollbar named bar moves.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotateScene : MonoBehaviour 
{

    [HideInInspector]
    public Transform CamObj;

    [HideInInspector]
    public Scrollbar ScrollBar;

    void Start()
    {
        CamObj = GameObject.Find("CAM").transform;
        ScrollBar = transform.Find("bar").GetComponent<Scrollbar>();
        ScrollBar.onValueChanged.AddListener(DragChangeEvent);
    }

    void DragChangeEvent(float arg0)
    {
        if (ScrollBar.direction == Scrollbar.Direction.LeftToRight)
        {
            // Scrollbar values 0 to 1 map to 0 to 30 degrees, so 0.5 gives 15 degrees. RightToLeft
            // gives the negative angle, and vertical directions leave the camera unchanged.
            CamObj.rotation = Quaternion.Euler(new Vector3(0, 30 * arg0, 0));
        }
        else if (ScrollBar.direction == Scrollbar.Direction.RightToLeft)
        {
            CamObj.rotation = Quaternion.Euler(new Vector3(0, -30 * arg0, 0));
        }
        

    }

}
