/*
 * Static helpers for test UI that wire buttons, sliders and collapsible content groups to
 * callbacks, finding child transforms by path. ContentLink expects a root with a "Switch" toggle
 * and a "Content" container of buttons. Turning the toggle on or off shows or hides Switch's
 * siblings, and Content is opened or closed through a ForeachActive component. Clicking a content
 * button turns the toggle off and passes the number parsed from the button's name to the handler.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.__test.FightTest._script
{
    public class TestUtility:MonoBehaviour
    {
        public static void ButtonEventLink(Transform parent, string path, UnityAction clickEvent)
        {
            // Transform.Find returns null for a wrong path, and the GetComponent call then throws.
            var buttonTran = parent.Find(path);
            var button = buttonTran.GetComponent<Button>();
            button.onClick.AddListener(clickEvent);
        }

        public static void ButtonEventLink(Transform node, UnityAction clickEvent)
        {
            var button = node.GetComponent<Button>();
            button.onClick.AddListener(clickEvent);
        }

        public static void SliderEventLink(Transform parent, string buttonName, Action<float, Slider> sliderEvent)
        {
            var buttonTran = parent.Find(buttonName);
            var slider = buttonTran.GetComponent<Slider>();

            // The slider itself is passed along with the value, so one handler can serve several
            // sliders.
            slider.onValueChanged.AddListener((f) =>
            {
                sliderEvent(f, slider);
            });
        }

        public static void ContentLink(Transform root, string path, Action<int> onButtonClick)
        {
            var content = root.Find(path);
            ContentLink(content, onButtonClick);
        }

        public static void ContentLink(Transform root, Action<int> onButtonClick)
        {
            // "Switch" and "Content" must be direct children of root.
            var toggle = root.Find("Switch").GetComponent<Toggle>();
            AddToggleClickListener(toggle);

            var container = root.Find("Content");
            // Only buttons on active objects at link time are found, because inactive children are
            // excluded.
            var buttons = container.GetComponentsInChildren<Button>();

            foreach (var item in buttons)
            {
                AddContentButtonClickListener(item, toggle, onButtonClick);
            }
        }

        static int GetId(string buttonName)
        {
            int id;
            // A name that is not a number gives 0: "12" gives 12 and "Btn" gives 0.
            int.TryParse(buttonName, out id);
            return id;
        }

        static void AddToggleClickListener(Toggle toggle)
        {
            toggle.onValueChanged.AddListener((b) =>
            {
                SwitchContent(b, toggle);
            });
        }

        static void SwitchContent(bool open, Component self)
        {
            // The toggle's parent is the ContentLink root, so this walks the whole group.
            var parent = self.transform.parent;

            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                switch (child.name)
                {
                    case "Content":
                        ActiveContent(child, open);
                        break;
                    // The Switch child is never hidden, so the toggle stays clickable to reopen
                    // the group.
                    case "Switch":
                        break;
                    default:
                        child.gameObject.SetActive(open);
                        break;
                }
            }
        }

        static void ActiveContent(Transform content, bool open)
        {
            var coroutine = content.GetComponent<ForeachActive>();
            // The ForeachActive component is added on first use and reused afterwards.
            if (coroutine == null)
            {
                coroutine = content.gameObject.AddComponent<ForeachActive>();
            }

            if (open)
                coroutine.Play();
            else
                coroutine.Close();
        }


        static void AddContentButtonClickListener(Button button, Toggle toggle, Action<int> onClickEvent)
        {
            button.onClick.AddListener(() =>
            {
                ContentClickEvent(button, toggle, onClickEvent);
            });
        }

        static void ContentClickEvent(Button button, Toggle toggle, Action<int> handle)
        {
            // If the toggle was on, turning it off fires SwitchContent(false), so the group closes
            // before the handler runs.
            toggle.isOn = false;
            var content = GetId(button.name);
            handle(content);
        }
    }
}
