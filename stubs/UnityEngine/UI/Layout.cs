// Stand-in for UnityEngine.UI's layout parts (ScrollRect, LayoutElement, GridLayoutGroup): plain state.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public Vector2 velocity { get; set; }
    }

    public class LayoutElement : UIBehaviour
    {
        public virtual float preferredWidth { get; set; } = -1f;
        public virtual float preferredHeight { get; set; } = -1f;
    }

    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 spacing { get; set; }
    }
}
