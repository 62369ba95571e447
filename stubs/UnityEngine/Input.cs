// Stand-in for UnityEngine.Input: keys and the pointer (mouse and one touch) as the host's hands
// (Host.Key, Host.Click, Host.Drag) give them; each press is down for one frame and up the next.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { S = 115, Z = 122, F1 = 282, F2 = 283 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();
        static int pressFrame = -10;
        static Vector2 pressAt;
        internal static bool overUI;

        /// <summary>The key goes down in the next frame and up in the one after.</summary>
        internal static void Key(KeyCode key) { keys[key] = Time.frameCount + 1; }

        /// <summary>The pointer goes down at that point in the next frame and up in the one after.</summary>
        internal static void Press(Vector2 at, bool onUI)
        {
            pressFrame = Time.frameCount + 1;
            pressAt = at;
            overUI = onUI;
        }

        static bool Down { get { return Time.frameCount == pressFrame; } }
        static bool Up { get { return Time.frameCount == pressFrame + 1; } }

        public static int touchCount { get { return Down || Up ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new System.ArgumentOutOfRangeException(nameof(index), "no such touch");
            return new Touch { position = pressAt, phase = Down ? TouchPhase.Began : TouchPhase.Ended };
        }

        public static bool GetKeyDown(KeyCode key) { int f; return keys.TryGetValue(key, out f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { int f; return keys.TryGetValue(key, out f) && f + 1 == Time.frameCount; }
        public static bool GetMouseButton(int button) { return button == 0 && Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Up; }
    }
}
