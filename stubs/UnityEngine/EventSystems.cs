// Stand-in for UnityEngine.EventSystems: pointer event handlers and data; Host.Click/Drag deliver the pointer's events.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnRectTransformDimensionsChange() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem currentValue;

        /// <summary>The scene's event system, made on first use.</summary>
        public static EventSystem current
        {
            get
            {
                // Unity makes no EventSystem here; its current stays null when the scene has none.
                if (currentValue == null) currentValue = new GameObject("EventSystem").AddComponent<EventSystem>();
                return currentValue;
            }
            set { currentValue = value; }
        }

        /// <summary>
        /// True only in the two frames of a Host press aimed at a UI object; Unity checks the
        /// pointer against UI raycast targets.
        /// </summary>
        public bool IsPointerOverGameObject() { return Input.touchCount > 0 && Input.overUI; }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
