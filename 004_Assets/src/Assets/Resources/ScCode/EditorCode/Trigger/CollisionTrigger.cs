/*
 * Logs a message when the GameObject assigned to unit enters, stays in or leaves this object's
 * trigger collider. Colliders of any other object are ignored.
 */
using UnityEngine;

public class CollisionTrigger : MonoBehaviour
{
    public GameObject unit;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        GameObject go = other.gameObject;
        // Compares whole GameObjects, so a collider on a child of unit does not match, and with
        // unit unassigned nothing is logged.
        if (go == unit)
        {
            Loger.Log("进入触发器！");
        }
    }

    public void OnTriggerStay(Collider other)
    {
        GameObject go = other.gameObject;
        if (go == unit)
        {
            Loger.Log("停留触发器！");
        }
    }

    public void OnTriggerExit(Collider other)
    {
        GameObject go = other.gameObject;
        if (go == unit)
        {
            Loger.Log("离开触发器！");
        }

    }
}
