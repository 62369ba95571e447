// The host's hands (part of the Unity stand-in): a user's keys, clicks and drags as the device and
// Unity's event system deliver them, to the first object up from the target that handles each event (to each of its
// components that handles it).
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>A key down for the next frame (Input.GetKeyDown), up the frame after.</summary>
        public static void Key(KeyCode key) { Input.Key(key); }

        /// <summary>A click on the object: pointer down, up and click; a touch there for Input.</summary>
        public static void Click(GameObject target)
        {
            var data = Pointer(target);
            Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
        }

        /// <summary>The frames a drag takes, as a finger's quick stroke.</summary>
        public const int DragFrames = 10;

        /// <summary>A drag from a point of one object (its own, moved by fromAt) to a point of another, as a finger
        /// makes it: down and begin-drag now, then a drag at a screen point between the two each frame for DragFrames
        /// frames, and in the last up, drop on the other and end-drag.</summary>
        public static void Drag(GameObject from, GameObject to, Vector2 fromAt = default, Vector2 toAt = default)
        {
            var data = Pointer(from);
            var start = data.position + fromAt;
            var end = Pointer(to).position + toAt;
            data.position = start;
            Send<IPointerDownHandler>(from, h => h.OnPointerDown(data));
            Send<IBeginDragHandler>(from, h => h.OnBeginDrag(data));
            var i = 0;
            EachFrame(() =>
            {
                data.position = start + (end - start) * (++i / (float)DragFrames);
                Send<IDragHandler>(from, h => h.OnDrag(data));
                if (i < DragFrames) return true;
                Send<IPointerUpHandler>(from, h => h.OnPointerUp(data));
                Send<IDropHandler>(to, h => h.OnDrop(data));
                Send<IEndDragHandler>(from, h => h.OnEndDrag(data));
                return false;
            });
        }

        /// <summary>The object's point on the screen: a UI object's own, a world object's through the main camera.</summary>
        static PointerEventData Pointer(GameObject target)
        {
            var onUI = target.transform is RectTransform;
            Vector2 at = onUI ? target.transform.position : Camera.main.WorldToScreenPoint(target.transform.position);
            Input.Press(at, onUI);
            return new PointerEventData { position = at, pressEventCamera = Camera.main };
        }

        /// <summary>The event to each component that handles it on the first object up from the target that has one.</summary>
        static void Send<T>(GameObject target, System.Action<T> call) where T : class
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.GetComponents<MonoBehaviour>().Where(b => b is T && b.isActiveAndEnabled).ToArray();
                foreach (var handler in handlers) call(handler as T);
                if (handlers.Length > 0) return;
            }
        }
    }
}
