// Stand-in for UnityEngine.UI's layout parts (ScrollRect, LayoutElement, GridLayoutGroup, HorizontalLayoutGroup,
// LayoutRebuilder): a ScrollRect moves its content with the pointer while it is dragged (no inertia, no bounds); a
// horizontal layout group lays its active children in a row by their widths, each frame and when a rebuild is forced.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public Vector2 velocity { get; set; }

        Vector2 contentFrom, pointerFrom;

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (content != null) contentFrom = content.anchoredPosition;
            pointerFrom = eventData.position;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (content != null) content.anchoredPosition = contentFrom + eventData.position - pointerFrom;
        }

        public void OnEndDrag(PointerEventData eventData) { }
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

    /// <summary>Set by a prefab's layout file: the first child at x 0, each next one spacing beyond the last's edge.</summary>
    public class HorizontalLayoutGroup : UIBehaviour
    {
        public float spacing { get; set; }

        void LateUpdate() { Arrange(); }

        internal void Arrange()
        {
            float x = 0f, last = 0f;
            var first = true;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf) continue;
                var width = child is RectTransform rt ? rt.rect.width : 0f;
                if (!first) x += last / 2f + spacing + width / 2f;
                child.localPosition = new Vector3(x, child.localPosition.y, child.localPosition.z);
                last = width;
                first = false;
            }
        }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            var group = layoutRoot.GetComponent<HorizontalLayoutGroup>();
            if (group != null) group.Arrange();
        }
    }
}
