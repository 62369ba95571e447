// Stand-in for EasyTouch Controls (ETC): joysticks found by name, moved by the host's hands (Host.Axis).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public class OnMoveStartHandler : UnityEvent { }

    public class OnMoveEndHandler : UnityEvent { }

    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();

    internal Vector2 axis;
}

public static class ETCInput
{
    static readonly Dictionary<string, ETCJoystick> joysticks = new Dictionary<string, ETCJoystick>();

    /// <summary>The joystick of that name (made on first use, as the scene would hold it).</summary>
    public static ETCJoystick GetControlJoystick(string ctrlName)
    {
        ETCJoystick j;
        if (!joysticks.TryGetValue(ctrlName, out j) || j == null)
        {
            j = new GameObject(ctrlName).AddComponent<ETCJoystick>();
            joysticks[ctrlName] = j;
        }
        return j;
    }

    /// <summary>"Horizontal" or "Vertical" of the joysticks held off centre.</summary>
    public static float GetAxis(string axisName)
    {
        var sum = Vector2.zero;
        foreach (var j in joysticks.Values) if (j != null) sum += j.axis;
        return axisName == "Horizontal" ? sum.x : axisName == "Vertical" ? sum.y : 0f;
    }

    /// <summary>The host's hands: holds the joystick at (x, y) until changed; leaving or reaching the centre starts or ends a move.</summary>
    public static void Hold(string ctrlName, float x, float y)
    {
        var j = GetControlJoystick(ctrlName);
        var was = j.axis != Vector2.zero;
        j.axis = new Vector2(x, y);
        if (!was && j.axis != Vector2.zero) j.onMoveStart.Invoke();
        if (was && j.axis == Vector2.zero) j.onMoveEnd.Invoke();
    }
}
