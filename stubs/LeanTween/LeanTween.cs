// Stand-in for LeanTween: tweens run over the frames of the Host loop (linear), then call onComplete.
using System;
using UnityEngine;

public class LTDescr
{
    public Action onComplete;

    /// <summary>
    /// The curve is ignored here, so every tween runs linearly. LeanTween itself eases by the given
    /// curve.
    /// </summary>
    public LTDescr setEase(AnimationCurve curve) { return this; }

    /// <summary>Runs apply(t) each frame, t going 0→1 over time seconds, while the object lives.</summary>
    internal static LTDescr Run(GameObject go, float time, Action<float> apply)
    {
        var d = new LTDescr();
        float elapsed = 0f;
        Host.EachFrame(() =>
        {
            if (go == null) return false;
            elapsed += Time.deltaTime;
            var t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
            apply(t);
            if (t < 1f) return true;
            if (d.onComplete != null) d.onComplete();
            return false;
        });
        return d;
    }
}

public static class LeanTween
{
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return LTDescr.Run(gameObject, time, t => callOnUpdate(from + (to - from) * t));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        var from = gameObject.transform.localScale;
        return LTDescr.Run(gameObject, time, t => gameObject.transform.localScale = from + (to - from) * t);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        var tr = gameObject.transform;
        var from = tr.localPosition.x;
        return LTDescr.Run(gameObject, time, t => tr.localPosition = new Vector3(from + (to - from) * t, tr.localPosition.y, tr.localPosition.z));
    }
}
