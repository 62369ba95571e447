// The host's hands (part of the Unity stand-in): a user's keys, clicks and drags as the device and
// Unity's event system deliver them, to the first object up from the target that handles each event.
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

        /// <summary>A drag from one object to another: down, begin-drag, drag, up, drop on the other, end-drag.</summary>
        public static void Drag(GameObject from, GameObject to)
        {
            var data = Pointer(from);
            var start = data.position;
            var end = Pointer(to).position;
            Send<IPointerDownHandler>(from, h => h.OnPointerDown(data));
            Send<IBeginDragHandler>(from, h => h.OnBeginDrag(data));
            for (int i = 1; i <= 3; i++)
            {
                data.position = start + (end - start) * (i / 3f);
                Send<IDragHandler>(from, h => h.OnDrag(data));
            }
            Send<IPointerUpHandler>(from, h => h.OnPointerUp(data));
            Send<IDropHandler>(to, h => h.OnDrop(data));
            Send<IEndDragHandler>(from, h => h.OnEndDrag(data));
        }

        /// <summary>The object's point on the screen: a UI object's own, a world object's through the main camera.</summary>
        static PointerEventData Pointer(GameObject target)
        {
            var onUI = target.transform is RectTransform;
            Vector2 at = onUI ? target.transform.position : Camera.main.WorldToScreenPoint(target.transform.position);
            Input.Press(at, onUI);
            return new PointerEventData { position = at, pressEventCamera = Camera.main };
        }

        static void Send<T>(GameObject target, System.Action<T> call) where T : class
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                var handler = t.gameObject.GetComponents<MonoBehaviour>().FirstOrDefault(b => b is T && b.isActiveAndEnabled);
                if (handler != null) { call(handler as T); return; }
            }
        }
    }
}
