// Stand-in for art and prefabs the project loads but doesn't ship: a blank object that makes the
// child (Transform.Find) and the component (GetComponent) it is asked for.
using System;

namespace UnityEngine
{
    sealed class Placeholder : GameObject
    {
        public Placeholder(string name, bool asset) : base(name, asset) { }

        internal override Transform NewTransform() { return new PlaceholderTransform(); }

        public override Component GetComponent(Type type)
        {
            var c = FindComponent(type);
            if (c != null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return c;
            return AddComponent(type);
        }

        internal Placeholder MakeChild(string childName)
        {
            var child = new Placeholder(childName, asset);
            child.transform.SetParent(transform, false);
            return child;
        }
    }
}
