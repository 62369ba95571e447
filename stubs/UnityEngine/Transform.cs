// Stand-in for UnityEngine.Transform: the parent/child hierarchy of GameObjects.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        /// <summary>
        /// Keeps each Transform's children in a list in sibling order, and Find, GetChild, the
        /// sibling-index methods and enumeration all work on that list.
        /// </summary>
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentValue;

        public Transform parent { get { return parentValue; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform root { get { var t = this; while (t.parentValue != null) t = t.parentValue; return t; } }

        /// <summary>
        /// On a placeholder, an index past the end is filled by making children named after this
        /// object plus an underscore and the current count until the index exists; Unity throws for
        /// an index out of range.
        /// </summary>
        public Transform GetChild(int index)
        {
            while (this is PlaceholderTransform && index >= children.Count) Find(name + "_" + children.Count);
            return children[index];
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parentValue == p) return;
            Vector3 pos = position, scale = lossyScale;
            var rot = rotation;
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = p;
            if (p != null) p.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            var ps = p == null ? Vector3.one : p.lossyScale;
            localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
        }

        /// <summary>Hands this place in the hierarchy to another Transform (see GameObject.UseRect).</summary>
        internal void MoveTo(Transform t)
        {
            t.parentValue = parentValue;
            if (parentValue != null) parentValue.children[parentValue.children.IndexOf(this)] = t;
            foreach (var c in children) { c.parentValue = t; t.children.Add(c); }
            children.Clear();
            parentValue = null;
            t.localPos = localPos;
            t.localRot = localRot;
            t.localScl = localScl;
        }

        /// <summary>Finds a descendant by a slash-separated path of names.</summary>
        public virtual Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.Child(part);
                if (t == null) return null;
            }
            return t;
        }

        internal Transform Child(string name)
        {
            foreach (var c in children) if (c.gameObject.name == name) return c;
            return null;
        }

        public int GetSiblingIndex() { return parentValue == null ? 0 : parentValue.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            parentValue.children.Remove(this);
            parentValue.children.Insert(System.Math.Max(0, System.Math.Min(index, parentValue.children.Count)), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
