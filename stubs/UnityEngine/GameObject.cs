// Stand-in for UnityEngine.GameObject: a named node holding components, with active state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad, asset;
        bool activeSelfValue = true;

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project's
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var type in components) AddComponent(type);
        }

        /// <summary>An asset (a loaded prefab) is not in the scene: its scripts don't run.</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = NewTransform();
            transform.attach(this);
            this.components.Add(transform);
            if (!asset) Host.objects.Add(this);
        }

        internal virtual Transform NewTransform() { return new Transform(); }

        /// <summary>Turns the Transform into a RectTransform, as Unity does for UI components.</summary>
        internal void UseRect()
        {
            if (transform is RectTransform) return;
            var rt = new RectTransform();
            rt.attach(this);
            transform.MoveTo(rt);
            components[components.IndexOf(transform)] = rt;
            transform = rt;
        }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                var parent = transform.parent;
                return parent == null ? !asset : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            var before = Host.ActiveSnapshot(this);
            activeSelfValue = value;
            Host.ActiveChanged(before);
            if (value && activeInHierarchy) Host.Activated(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = Attach(type, true);
            if (c is MonoBehaviour mb) Host.Register(mb);
            return c;
        }

        /// <summary>Adds a component (and, when asked, those it requires) without waking it.</summary>
        internal Component Attach(Type type, bool required)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform)) UseRect();
                return transform;
            }
            if (required)
                foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                    if (FindComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = New(type);
            c.attach(this);
            Host.ApplyInspector(c);
            components.Add(c);
            return c;
        }

        /// <summary>A new component; a script without a parameterless constructor gets none of its own constructors
        /// run, only the engine's part (the nearest base that has one).</summary>
        static Component New(Type type)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetConstructor(any, Type.EmptyTypes) != null) return (Component)Activator.CreateInstance(type, true);
            var c = RuntimeHelpers.GetUninitializedObject(type);
            var b = type.BaseType;
            while (b.GetConstructor(any, Type.EmptyTypes) == null) b = b.BaseType;
            b.GetConstructor(any, Type.EmptyTypes).Invoke(c, null);
            return (Component)c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public virtual Component GetComponent(Type type) { return FindComponent(type); }

        internal Component FindComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        /// <summary>The first such component below; failing that, one a placeholder below makes.</summary>
        Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var found = Descendants(includeInactive).SelectMany(g => g.components).FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
            if (found != null) return found;
            var blank = Descendants(includeInactive).OfType<Placeholder>().FirstOrDefault();
            return blank == null ? null : blank.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Descendants(includeInactive).SelectMany(g => g.components.Where(c => !c.destroyed).OfType<T>()).ToArray();
        }

        internal IEnumerable<GameObject> Descendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Descendants(includeInactive)) yield return g;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) Host.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var path = name.TrimStart('/');
            foreach (var go in Host.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || go.transform.parent != null) continue;
                if (go.name == path) return go;
                var parts = path.Split(new[] { '/' }, 2);
                if (parts.Length == 2 && go.name == parts[0])
                {
                    var t = go.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            if (name.StartsWith("/") || name.Contains("/")) return null;
            return Host.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just matches nothing here, unlike Unity, which throws a
            // UnityException for it.
            return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
        }

        /// <summary>A primitive shape: a mesh, a renderer and a collider.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            // The mesh is a new empty one with no geometry, where Unity gives the built-in mesh of
            // that shape.
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
            go.AddComponent<MeshRenderer>();
            // Shapes other than a cube get a plain Collider, which raycasts here never hit; Unity
            // adds a SphereCollider, CapsuleCollider or MeshCollider to fit the shape.
            if (type == PrimitiveType.Cube) go.AddComponent<BoxCollider>(); else go.AddComponent<Collider>();
            return go;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) if (!(c is Transform)) c.DestroyNow();
            transform.SetParent(null, false);
            destroyed = transform.destroyed = true;
            Host.objects.Remove(this);
        }
    }
}
