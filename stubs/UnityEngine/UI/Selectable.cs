// Stand-in for UnityEngine.UI's controls: plain state whose events the code or a click (Host.Click) invokes.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps each control's value as plain state and fires its event when a setter changes it, so
    /// code and Host.Click drive them without any EventSystem.
    /// </summary>
    public class Selectable : UIBehaviour
    {
        public Image image { get { return GetComponent<Image>(); } }

        /// <summary>
        /// Does nothing here, where Unity's Select makes this the EventSystem's selected object.
        /// </summary>
        public virtual void Select() { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        /// <summary>Setting it fires onValueChanged when it changes; turning on turns the group's others off.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (on && group != null) group.TurnOthersOff(this);
                onValueChanged.Invoke(on);
            }
        }

        public ToggleGroup group { get; set; }

        /// <summary>A click turns it over; one that is on in a group stays on.</summary>
        public void OnPointerClick(PointerEventData eventData) { if (!(on && group != null)) isOn = !on; }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal void TurnOthersOff(Toggle on)
        {
            foreach (var t in FindObjectsOfType<Toggle>()) if (t != on && t.group == this) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float valueField;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float value
        {
            get { return valueField; }
            // Stores any number unclamped, unlike Unity's Slider, which clamps it between its
            // minValue and maxValue.
            set
            {
                if (valueField == value) return;
                valueField = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

        public class ScrollEvent : UnityEvent<float> { }

        float valueField;

        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public Direction direction { get; set; }
        public float size { get; set; } = 0.2f;

        public float value
        {
            get { return valueField; }
            set
            {
                value = Mathf.Clamp01(value);
                if (valueField == value) return;
                valueField = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        string textField = string.Empty;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return textField; }
            set
            {
                value = value ?? string.Empty;
                if (textField == value) return;
                textField = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
