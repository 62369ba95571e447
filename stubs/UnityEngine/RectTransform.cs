// Stand-in for UnityEngine.RectTransform: a Transform with a UI rectangle (anchors, pivot, size).
namespace UnityEngine
{
    /// <summary>
    /// Stores anchors, pivot and size as plain values and treats anchoredPosition as the local
    /// position, unlike Unity, which measures it from the anchor reference point.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        /// <summary>The rectangle in local space: sizeDelta plus the anchored share of the parent's size.</summary>
        public Rect rect
        {
            get
            {
                var p = parent as RectTransform;
                var size = sizeDelta;
                if (p != null) size += Vector2.Scale(anchorMax - anchorMin, p.rect.size);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, new Vector2(1f, 1f) - pivot); }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, new Vector2(1f, 1f) - pivot); }
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }
    }

    /// <summary>The transform of a placeholder: Find makes the child it is asked for.</summary>
    sealed class PlaceholderTransform : RectTransform
    {
        public override Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                var next = t.Child(part);
                // A placeholder makes the missing child here instead of giving null, as Unity's
                // Find would.
                if (next == null && t is PlaceholderTransform) next = ((Placeholder)t.gameObject).MakeChild(part).transform;
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }
}
