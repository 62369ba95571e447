/*
 * Wraps the Unity Toggle on the same object, showing the child named Enable while it is on and the
 * child named Disable while it is off. Every value change is forwarded to CallBack along with this
 * instance; UIToggleGroup sets Index and CallBack.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex;

namespace Cafe.GUI.Common.Toggle 
{
    public class UIToggle : MonoBehaviour
    {
        /// <summary>
        /// Set from outside by UIToggleGroup to the child's sibling position; this class only
        /// stores it.
        /// </summary>
        public uint Index;
        public System.Action<UIToggle, bool> CallBack = null;

        private UnityEngine.UI.Toggle toggle;
        private GameObject enable;
        private GameObject disable;

        public UnityEngine.UI.Toggle Toggle
        {
            get
            {
                return toggle;
            }
        }

        public bool IsOn
        {
            get
            {
                return toggle.isOn;
            }
        }

        void Awake()
        {
            toggle = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            // The listener is attached in Awake, so a Toggle must already be on this object.
            toggle.onValueChanged.AddListener(onChange);
            enable = U3DUtil.GetObjByName(this.gameObject, "Enable", true);
            disable = U3DUtil.GetObjByName(this.gameObject, "Disable", true);

            check(toggle.isOn);
        }

        void onChange(bool value)
        {
            // CallBack runs before the visuals update, so a handler still sees the old Enable and
            // Disable state.
            if (CallBack != null)
            {
                CallBack(this, value);
            }
            
            check(value);
        }

        void check(bool value)
        {
            // The null checks let either the Enable or the Disable child be absent.
            if (enable != null)
            {
                enable.SetActive(value);
            }

            if (disable != null)
            {
                disable.SetActive(!value);
            }
        }

        void OnDestroy()
        {
            CallBack = null;
            toggle = null;
            enable = null;
            disable = null;
        }
    }
}
