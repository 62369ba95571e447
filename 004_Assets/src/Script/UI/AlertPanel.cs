/*
 * Pops an alert in on start by scaling animObj from 0.6 to full size over 0.2 seconds, eased by
 * the inspector curve.
 */
using WelvaBex.Base;
using UnityEngine;
using UnityEngine.UI;

public class AlertPanel : MonoBehaviour
{
    public GameObject animObj;
    public AnimationCurve curve;
    protected void Start()
    {
        if (animObj != null)
        {
            animObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            LeanTween.scale(animObj, Vector3.one, 0.2f).setEase(curve);
        }
    }

    void Update()
    {

    }
}
