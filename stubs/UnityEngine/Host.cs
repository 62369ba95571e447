// The frame loop of the Unity stand-in: it sends MonoBehaviour messages as the Unity player does
// (Awake/OnEnable on AddComponent, Start before the first Update, Update, LateUpdate, OnDisable,
// OnDestroy), advances coroutines and Invoke timers, and sets Time. stubs/Player and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Func<bool>> steps = new List<Func<bool>>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public Action action;
            public float at, repeat;
        }

        /// <summary>Builds what a scene holds once SceneManager.LoadScene has unloaded the last one (the host's part).</summary>
        public static Action<string> BuildScene;

        /// <summary>Log lines: written to the console unless a host turns it off.</summary>
        public static bool EchoLog { get; set; } = true;

        /// <summary>Values a scene would set in the inspector, by "Type.FullName.field": applied before Awake.</summary>
        public static readonly Dictionary<string, object> Inspector = new Dictionary<string, object>();

        internal static void ApplyInspector(Component c)
        {
            foreach (var pair in Inspector)
            {
                var cut = pair.Key.LastIndexOf('.');
                if (cut < 0 || !c.GetType().FullName.Equals(pair.Key.Substring(0, cut))) continue;
                var field = c.GetType().GetField(pair.Key.Substring(cut + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) field.SetValue(c, Convert.ChangeType(pair.Value, field.FieldType));
            }
        }

        /// <summary>Runs one frame of deltaTime real seconds (game time runs at Time.timeScale).</summary>
        public static void Frame(float deltaTime)
        {
            // Unity caps deltaTime at Time.maximumDeltaTime, a third of a second by default, but
            // here a long frame passes its whole length, times timeScale, into game time.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.realtimeSinceStartup += deltaTime;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            foreach (var mb in behaviours.ToArray())
            {
                if (mb.started || !mb.awoken || !Live(mb) || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                var r = Call(mb, "Start", null);
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            // FixedUpdate runs once each frame here, just before Update and with the frame's
            // deltaTime. Unity runs it on its own fixed step, zero or more times a frame.
            Send("FixedUpdate");
            Send("Update");

            foreach (var t in timers.ToArray())
            {
                if (t.at > Time.time || !timers.Contains(t)) continue;
                if (t.repeat > 0f) t.at += t.repeat; else timers.Remove(t);
                if (t.action != null) t.action();
                else if (Live(t.owner)) Call(t.owner, t.method, null);
            }

            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.frame == Time.frameCount) continue;
                if (c.waitingOn is Coroutine other && !other.done) continue;
                if (c.waitingOn is float at && at > Time.time) continue;
                c.waitingOn = null;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (var step in steps.ToArray())
            {
                bool more;
                try { more = step(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (!more) steps.Remove(step);
            }

            Send("LateUpdate");
            while (endOfFrame.Count > 0)
            {
                var due = endOfFrame.ToArray();
                endOfFrame.Clear();
                foreach (var action in due) action();
            }
        }

        /// <summary>Sends a frame message to every started, active and enabled behaviour.</summary>
        static void Send(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Live(mb) && mb.isActiveAndEnabled) Call(mb, message, null);
        }

        /// <summary>Runs count frames.</summary>
        public static void Run(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        /// <summary>Destroys every object and clears the loop (a new run, or a test).</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Object.DestroyImmediate(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            timers.Clear();
            steps.Clear();
            endOfFrame.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
        }

        /// <summary>Destroys the objects of the current scene (all but DontDestroyOnLoad ones).</summary>
        public static void UnloadScene()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) Object.DestroyImmediate(go);
        }

        internal static void AtEndOfFrame(Action action) { endOfFrame.Add(action); }

        internal static void Later(float seconds, Action action)
        {
            timers.Add(new Timer { action = action, at = Time.time + seconds, repeat = -1f });
        }

        /// <summary>Per-frame work of the stand-in libraries (tweens, players): runs each frame until it returns false.</summary>
        internal static void EachFrame(Func<bool> step) { steps.Add(step); }

        static bool Live(MonoBehaviour mb) { return !ReferenceEquals(mb, null) && !mb.destroyed; }

        internal static void Emit(string message, LogType type)
        {
            if (EchoLog)
            {
                if (type == LogType.Log) Console.WriteLine(message);
                else Console.WriteLine("[" + type + "] " + message);
            }
            Application.Raise(message, "", type);
        }

        // ---- messages -------------------------------------------------------------------------

        static MethodInfo Find(Type type, string name, int args)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name, args), out found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            methods[(type, name, args)] = found;
            return found;
        }

        /// <summary>Calls a message by name; an exception is logged as Unity does and the loop goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            var m = arg == null ? Find(mb.GetType(), name, 0) : null;
            if (m == null) m = Find(mb.GetType(), name, 1);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (Live(mb) && mb.isActiveAndEnabled) Call(mb, "OnEnable", null);
        }

        internal static void Unregister(MonoBehaviour mb)
        {
            if (mb.awoken && mb.isActiveAndEnabled) Call(mb, "OnDisable", null);
            StopAllCoroutines(mb);
            CancelInvoke(mb, null);
            if (mb.awoken) Call(mb, "OnDestroy", null);
            behaviours.Remove(mb);
        }

        internal static HashSet<MonoBehaviour> ActiveSnapshot(GameObject go)
        {
            return new HashSet<MonoBehaviour>(go.Descendants(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(mb => mb.isActiveAndEnabled));
        }

        internal static void ActiveChanged(HashSet<MonoBehaviour> before)
        {
            foreach (var mb in before)
                if (!mb.isActiveAndEnabled) { Call(mb, "OnDisable", null); StopAllCoroutines(mb); }
        }

        internal static void Activated(GameObject go)
        {
            foreach (var mb in go.Descendants(false).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!mb.awoken) Wake(mb);
                else if (mb.isActiveAndEnabled) Call(mb, "OnEnable", null);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { Wake(mb); return; }
            Call(mb, mb.enabled ? "OnEnable" : "OnDisable", null);
        }

        // ---- coroutines -----------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb, routine = routine };
            if (routine == null) { c.done = true; return c; }
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield (once a frame); one that ends wakes those waiting on it.</summary>
        static void Advance(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (!c.done)
            {
                if (c.stack.Count == 0 || !Live(c.owner))
                {
                    c.done = true;
                    foreach (var waiter in coroutines.ToArray())
                        if (waiter.waitingOn == c && !waiter.done) { waiter.waitingOn = null; Advance(waiter); }
                    return;
                }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is Coroutine other) { c.waitingOn = other; return; }
                if (y is WaitForSeconds w) { c.waitingOn = Time.time + w.seconds; return; }
                // WaitForEndOfFrame, WaitForFixedUpdate, an AsyncOperation and null all land here
                // and resume next frame after Update. Unity resumes the first two at this frame's
                // end or after the next fixed step.
                return;
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, mb)) c.done = true;
        }

        // ---- Invoke ---------------------------------------------------------------------------

        internal static void Invoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = mb, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, mb) && (method == null || t.method == method));
        }
    }
}
