// Stand-in for iTween (named iTweenTool here): MoveTo runs over the Host loop's frames (linear, after
// "delay"); a shake ends where it began, so ShakePosition leaves the object in place.
using System.Collections;
using UnityEngine;

public static class iTweenTool
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear, easeInCirc, easeInBack }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void ShakePosition(GameObject target, Hashtable args) { }

    /// <summary>Moves to "position" (local when "islocal") over "time" seconds after "delay" seconds.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var to = (Vector3)args["position"];
        float time = Number(args, "time", 1f), wait = Number(args, "delay", 0f), elapsed = 0f;
        bool local = args["islocal"] is bool b && b;
        var tr = target.transform;
        Vector3 from = Vector3.zero;
        Host.EachFrame(() =>
        {
            if (target == null) return false;
            if (elapsed == 0f && wait > 0f) { wait -= Time.deltaTime; return true; }
            if (elapsed == 0f) from = local ? tr.localPosition : tr.position;
            elapsed += Time.deltaTime;
            var p = Vector3.Lerp(from, to, time <= 0f ? 1f : elapsed / time);
            if (local) tr.localPosition = p; else tr.position = p;
            return elapsed < time;
        });
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
    }
}
