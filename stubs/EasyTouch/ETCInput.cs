// Stand-in for EasyTouch Controls (ETC): joysticks found by name; a headless player never moves them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public class OnMoveStartHandler : UnityEvent { }

    public class OnMoveEndHandler : UnityEvent { }

    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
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

    public static float GetAxis(string axisName) { return 0f; }
}
