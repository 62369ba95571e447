/*
 * Turns the Toggle children of a ToggleGroup into indexed UIToggle entries and reports changes
 * through two callbacks: ToggleSelected when a toggle turns on and ToggleValueChanged when one
 * turns off. init adds a UIToggle where one is missing, switches each toggle off and records its
 * sibling index. Refresh reruns that scan after the children change, and NotifyToggleOn turns a
 * child on by index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelvaBex;

namespace Cafe.GUI.Common.Toggle 
{
    public class UIToggleGroup :MonoBehaviour
    {
        /// <summary>
        /// Raised with the toggle and its Index when one turns on; curToggle is recorded only when
        /// this has a handler.
        /// </summary>
        public System.Action<UnityEngine.UI.Toggle, uint> ToggleSelected = null;
        /// <summary>
        /// Raised only for the off transition, so its bool argument is always false.
        /// </summary>
        public System.Action<UnityEngine.UI.Toggle, uint, bool> ToggleValueChanged = null;

        private ToggleGroup group;
        private List<UIToggle> m_toggles;
        private UnityEngine.UI.Toggle curToggle;

        /// <summary>
        /// index points into the list of found toggles, which can differ from UIToggle.Index when
        /// children without a Toggle are skipped.
        /// </summary>
        public UIToggle getToggle(int index)
        {
            return m_toggles[index];
        }
        void Awake()
        {
            group = this.gameObject.GetComponent<ToggleGroup>();
            m_toggles = new List<UIToggle>();
            init();
        }

        void init()
        {
            Transform[] children = group.transform.GetChildren();
            uint index = 0;
            foreach (Transform trans in children)
            {
                UnityEngine.UI.Toggle toggle = trans.gameObject.GetComponent<UnityEngine.UI.Toggle>();
                if (toggle != null)
                {
                    UIToggle uiToggle = trans.GetComponent<UIToggle>();
                    if (uiToggle == null)
                    {
                        uiToggle = trans.gameObject.AddComponent<UIToggle>();
                    }
                    // Clearing CallBack first means that switching the toggle off on the next line
                    // raises no group callback.
                    uiToggle.CallBack = null;
                    toggle.isOn = false;
                    uiToggle.Index = index;
                    uiToggle.CallBack = new System.Action<UIToggle, bool>(onToggleValueChange);
                    m_toggles.Add(uiToggle);
                }
                // index counts every child, so with children [label, toggleA, toggleB], toggleA
                // gets Index 1 while it sits at getToggle(0).
                ++index;
            }
        }

        /// <summary>
        /// Rebuilds the list; each found toggle is switched off again and gets a fresh callback, so
        /// nothing stays selected.
        /// </summary>
        public void Refresh()
        {
            m_toggles.Clear();
            init();
        }

        public void onToggleValueChange(UIToggle target, bool value)
        {
            if (value && ToggleSelected != null)
            {
                curToggle = target.Toggle;
                ToggleSelected(target.Toggle, target.Index);
            }
            else if (!value && ToggleValueChanged != null)
            {
                ToggleValueChanged(target.Toggle, target.Index, value);
            }
        }

        /// <summary>
        /// index is a sibling index, which matches UIToggle.Index. Turning a toggle on lets its
        /// value-changed event take the usual callback path. For a toggle that is already on,
        /// setting isOn to the same value raises no event, so the selection is passed to
        /// onToggleValueChange directly, which needs a UIToggle on that child.
        /// </summary>
        public void NotifyToggleOn(int index) 
        {
            Transform child = transform.GetChild(index);
            if (child != null)
            {
                UnityEngine.UI.Toggle toggle = child.GetComponent<UnityEngine.UI.Toggle>();
                if (toggle != null)
                {
                    if (!toggle.isOn)
                    {
                        this.curToggle = toggle;
                        this.curToggle.isOn = true;
                    }
                    else 
                    {
                        onToggleValueChange(toggle.GetComponent<UIToggle>(),true);
                    }
                }
            }
        }

        void OnDestroy()
        {
            this.ToggleSelected = null;
            this.ToggleValueChanged = null;
            this.group = null;
            this.m_toggles = null;
            this.curToggle = null;
        }
    }
}
