/*
 * Counts the shared EventCallBack.IsTriggerTime down by frame time while it is positive.
 */
using UnityEngine;
using static GameEventCallBack;

public class MainCityMono : MonoBehaviour
{
    void Update ()
    {
        if (EventCallBack.IsTriggerTime > 0)
        {
            EventCallBack.IsTriggerTime -= Time.deltaTime;
        }
    }
}
