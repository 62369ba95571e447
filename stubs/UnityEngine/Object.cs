// Stand-in for UnityEngine.Object: the base of engine objects (name, instantiate, destroy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public override string ToString() { return name; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = GameObjectOf(target);
            // Any object is marked, root or child; Unity keeps only root objects and warns for
            // others.
            if (go != null) go.keepOnLoad = true;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the frame (after t seconds).</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0f) { Host.Later(t, () => Destroy(obj, 0f)); return; }
            Host.AtEndOfFrame(obj.DestroyNow);
        }

        public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Copy(original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var copy = Copy(original);
            var go = GameObjectOf(copy);
            if (go != null) go.transform.SetParent(parent, worldPositionStays);
            return (T)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Copy(original);
            var go = GameObjectOf(copy);
            if (go != null)
            {
                go.transform.SetParent(parent, false);
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return (T)copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so GameObject or ScriptableObject types find nothing
            // here; Unity also finds those.
            return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => !c.destroyed && (!(c is Behaviour b) || b.enabled)).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        /// <summary>A deep copy of a GameObject (children, components and their fields, references into the
        /// original pointing into the copy), woken once whole; other objects are copied shallowly.</summary>
        static Object Copy(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = GameObjectOf(original);
            // A non-GameObject object is a shallow member copy keeping its name; Unity clones its
            // serialized data and appends (Clone).
            if (go == null) { var o = (Object)original.MemberwiseClone(); o.destroyed = false; return o; }
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(go, map);
            copy.name = go.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            foreach (var mb in copy.GetComponentsInChildren<MonoBehaviour>(true)) Host.Register(mb);
            return map[original];
        }

        static GameObject CopyTree(GameObject go, Dictionary<Object, Object> map)
        {
            var copy = go is Placeholder ? new Placeholder(go.name, false) : new GameObject(go.name, false);
            map[go] = copy;
            copy.layer = go.layer;
            copy.tag = go.tag;
            copy.SetActive(go.activeSelf);
            if (go.transform is RectTransform r)
            {
                copy.UseRect();
                var cr = (RectTransform)copy.transform;
                cr.anchorMin = r.anchorMin; cr.anchorMax = r.anchorMax; cr.pivot = r.pivot; cr.sizeDelta = r.sizeDelta;
            }
            copy.transform.localPosition = go.transform.localPosition;
            copy.transform.localRotation = go.transform.localRotation;
            copy.transform.localScale = go.transform.localScale;
            map[go.transform] = copy.transform;
            foreach (var c in go.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.Attach(c.GetType(), false);
            foreach (var child in go.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // the engine's own state, and the project's public or [SerializeField] fields, as Unity serializes them
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    var v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    else if (v is Events.UnityEventBase) v = Activator.CreateInstance(v.GetType());
                    // Lists, arrays and other plain objects end up shared with the original; Unity
                    // gives the clone its own copies.
                    f.SetValue(to, v);
                }
            }
            if (from is Behaviour b) ((Behaviour)to).enabledValue = b.enabledValue;
        }

        internal static GameObject GameObjectOf(Object o)
        {
            if (o is GameObject g) return g;
            if (o is Component c) return c.gameObject;
            return null;
        }
    }
}
