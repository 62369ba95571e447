/*
 * Window manager singleton. Awake builds a UI root sized to the screen resolution, with a camera
 * and one full-size canvas for each WindowLayer name. ShowWindow creates each window type once and
 * records in m_backSeq which windows the new window hid, so that ReturnWindow can show them again.
 * ShowWindow, ReturnWindow, HideWindow<T> and ClearAllWindow then call CheckWindowColliderBG,
 * which places one shared blocker directly below the topmost window that asks for one. ClearAll
 * also destroys loose layer children, except preloads and the blocker.
 */
using System;
using System.Collections.Generic;
using Cafe.Managers.UI.view;
using WelvaBex.GUI.Common.Alert;
using WelvaBex.GUI.Common.Alert.Data;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Managers.UI
{
    /// <summary>
    /// 界面管理: 创建界面, 记录显示中的界面和回退栈, UI层级
    /// </summary>
    public class UIManager : SingletonMono<UIManager>
    {
        static readonly ResId MsgBoxResId = ResId.mk(2, 1, 1);

        // 回退栈的一项: 打开的界面和因它隐藏的界面
        class BackSeqData
        {
            public UIBaseWindow window;
            /// <summary>
            /// Windows that this entry's window hid when it was shown; ReturnWindow restores them.
            /// </summary>
            public List<UIBaseWindow> hiddenWindows = new List<UIBaseWindow>();
        }

        UICanvasCtrl m_canvas;
        /// <summary>
        /// One instance per window type, created on the first ShowWindow and kept until
        /// ClearAllWindow.
        /// </summary>
        Dictionary<Type, UIBaseWindow> m_windows = new Dictionary<Type, UIBaseWindow>();
        /// <summary>
        /// Order matters: CheckWindowColliderBG prefers the later of two windows on the same layer.
        /// </summary>
        List<UIBaseWindow> m_shownWindows = new List<UIBaseWindow>();
        Stack<BackSeqData> m_backSeq = new Stack<BackSeqData>();
        List<Transform> m_preLoads = new List<Transform>();
        UIColliderCtrl m_colliderBg;
        UIMessageBox m_msgBox;

        void Awake()
        {
            var size = new Vector2(Screen.currentResolution.width, Screen.currentResolution.height);
            var root = new GameObject("UIRoot");
            var rootRect = root.AddComponent<RectTransform>();
            rootRect.sizeDelta = size;
            rootRect.SetParent(transform, false);
            // With the default centre pivot, this puts the root's lower-left corner at the parent
            // origin; a 1920 x 1080 screen gives (960, 540).
            rootRect.localPosition = size / 2;
            new GameObject("UICamera").AddComponent<Camera>().transform.SetParent(rootRect, false);
            foreach (var name in Enum.GetNames(typeof(WindowLayer)))
            {
                var layer = new GameObject(name);
                stretch(layer.AddComponent<RectTransform>(), rootRect);
                layer.AddComponent<Canvas>();
            }
            m_canvas = root.AddComponent<UICanvasCtrl>();
        }

        /// <summary>
        /// Anchors spanning the whole parent with a zero sizeDelta make the rect fill the parent
        /// exactly.
        /// </summary>
        static void stretch(RectTransform rect, Transform parent)
        {
            rect.SetParent(parent, false);
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = new Vector2(1f, 1f);
            rect.sizeDelta = Vector2.zero;
        }

        public Transform GetLayer(WindowLayer layer)
        {
            return m_canvas.GetLayer(layer);
        }

        /// <summary>
        /// 有非固定界面显示中
        /// </summary>
        public bool HasWindowShown
        {
            get { return m_shownWindows.Exists(w => w.windowData.windowType != UIWindowType.Fixed); }
        }

        public T GetGameWindow<T>() where T : UIBaseWindow
        {
            UIBaseWindow window;
            m_windows.TryGetValue(typeof(T), out window);
            return window as T;
        }

        public T ShowWindow<T>(ShowWindowData data = null) where T : UIBaseWindow, new()
        {
            UIBaseWindow window;
            if (!m_windows.TryGetValue(typeof(T), out window))
            {
                window = new T();
                if (data != null)
                {
                    // uiType applies only on creation; later calls with other data leave Type
                    // unchanged.
                    window.Type = data.uiType;
                }
                window.InitWindow();
                m_windows.Add(typeof(T), window);
            }
            if (data != null && data.forceClearBackSeqData)
            {
                // The stack is cleared before any push below, so if this window is pushed it
                // becomes the only entry.
                m_backSeq.Clear();
            }
            // A window that is already shown is not shown again, so new data is ignored and the
            // window is only brought to the front.
            if (!window.IsShown)
            {
                // The push happens before the window joins m_shownWindows, so pushBackSeq never
                // hides the window being opened.
                if (window.CanAddedToBackSeq)
                {
                    pushBackSeq(window);
                }
                window.Show(data);
                m_shownWindows.Add(window);
            }
            window.Transform.SetAsLastSibling();
            CheckWindowColliderBG();
            return (T)window;
        }

        // HideOther隐藏其他所有界面, NeedBack隐藏其他普通界面; 返回时再显示
        void pushBackSeq(UIBaseWindow window)
        {
            var back = new BackSeqData { window = window };
            // Iterates a copy because matching windows are removed from m_shownWindows inside the
            // loop.
            foreach (var other in m_shownWindows.ToArray())
            {
                var type = other.windowData.windowType;
                // Normal windows are always hidden, Fixed ones only under HideOther, and windows
                // of any other type stay visible.
                if (type == UIWindowType.Normal || (type == UIWindowType.Fixed && window.windowData.showMode == UIWindowShowMode.HideOther))
                {
                    other.Hide();
                    m_shownWindows.Remove(other);
                    back.hiddenWindows.Add(other);
                }
            }
            m_backSeq.Push(back);
        }

        /// <summary>
        /// 回到回退栈里的上一步: 显示因当前界面隐藏的界面
        /// </summary>
        public bool ReturnWindow(bool hideCurrent)
        {
            // Returns false without popping when the stack is empty or when the top window's
            // ExecuteReturnLogic returns true.
            if (m_backSeq.Count == 0 || m_backSeq.Peek().window.ExecuteReturnLogic())
            {
                return false;
            }
            var back = m_backSeq.Pop();
            if (hideCurrent)
            {
                HideWindow(back.window);
            }
            foreach (var window in back.hiddenWindows)
            {
                // Skips windows that are no longer registered or are already visible, so none is
                // shown or listed twice.
                if (m_windows.ContainsValue(window) && !window.IsShown)
                {
                    window.Show();
                    m_shownWindows.Add(window);
                }
            }
            CheckWindowColliderBG();
            return true;
        }

        /// <summary>
        /// Does not refresh the blocker or touch m_backSeq.
        /// </summary>
        public void HideWindow(UIBaseWindow window)
        {
            window.Hide();
            m_shownWindows.Remove(window);
        }

        public void HideWindow<T>(System.Action action = null) where T : UIBaseWindow
        {
            var window = GetGameWindow<T>();
            if (window != null)
            {
                window.Hide(action);
                m_shownWindows.Remove(window);
                CheckWindowColliderBG();
            }
        }

        /// <summary>
        /// 关闭并销毁所有界面, 清空回退栈
        /// </summary>
        public void ClearAllWindow()
        {
            // Loops over a copy so that DestroyWindow cannot invalidate the dictionary
            // enumeration.
            foreach (var window in new List<UIBaseWindow>(m_windows.Values))
            {
                window.Hide();
                window.DestroyWindow();
            }
            m_windows.Clear();
            m_shownWindows.Clear();
            m_backSeq.Clear();
            CheckWindowColliderBG();
        }

        /// <summary>
        /// 清空所有界面和各层上的其他节点(预加载的除外)
        /// </summary>
        public void ClearAll()
        {
            ClearAllWindow();
            foreach (WindowLayer layer in Enum.GetValues(typeof(WindowLayer)))
            {
                var t = GetLayer(layer);
                for (int i = t.childCount - 1; i >= 0; i--)
                {
                    var child = t.GetChild(i);
                    // Preloads and the blocker survive. A destroyed message box later compares
                    // equal to null, so ShowMessageBox builds it again.
                    if (!m_preLoads.Contains(child) && (m_colliderBg == null || child != m_colliderBg.transform))
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// 记录预加载的预设(ClearAll时保留), 设置显示
        /// </summary>
        public void LoadPrefeb(Transform prefab, bool visible)
        {
            if (!m_preLoads.Contains(prefab))
            {
                m_preLoads.Add(prefab);
            }
            prefab.gameObject.SetActive(visible);
        }

        /// <summary>
        /// 最上层需要碰撞背景的界面下放一层背景, 挡住下层点击; touchClose时点击关闭界面
        /// </summary>
        public void CheckWindowColliderBG()
        {
            UIBaseWindow top = null;
            foreach (var window in m_shownWindows)
            {
                // The highest windowLayer wins. Because of >=, a later entry on the same layer
                // replaces an earlier one, so of two TopMost popups the one added to
                // m_shownWindows last is chosen.
                if (window.windowData.colliderMode != UIWindowColliderMode.None && (top == null || window.Window.windowLayer >= top.Window.windowLayer))
                {
                    top = window;
                }
            }
            if (top == null)
            {
                if (m_colliderBg != null)
                {
                    m_colliderBg.gameObject.SetActive(false);
                }
                return;
            }
            if (m_colliderBg == null)
            {
                var go = new GameObject("ColliderBG");
                go.AddComponent<RectTransform>();
                // The Image is what receives raycasts, so even a transparent blocker stops clicks
                // to the windows beneath it.
                go.AddComponent<Image>();
                m_colliderBg = go.AddComponent<UIColliderCtrl>();
            }
            m_colliderBg.onClick = top.windowData.touchClose ? (System.Action)top.OnMaskPanelPointerClick : null;
            // WithBg dims the screen with 60% opaque black; other modes use fully transparent
            // black.
            m_colliderBg.GetComponent<Image>().color = top.windowData.colliderMode == UIWindowColliderMode.WithBg ? new Color(0f, 0f, 0f, 0.6f) : new Color(0f, 0f, 0f, 0f);
            var bg = (RectTransform)m_colliderBg.transform;
            // Moved into the top window's own layer so the two share one sibling order.
            stretch(bg, top.Transform.parent);
            m_colliderBg.gameObject.SetActive(true);
            bg.SetAsLastSibling();
            // The index is read after SetAsLastSibling, so it is correct wherever the blocker was
            // before. For example, with top at 3 and the blocker at 1, top shifts to 2, the
            // blocker takes index 2 and top moves to 3, directly above it.
            bg.SetSiblingIndex(top.Transform.GetSiblingIndex());
        }

        public void ShowMessageBox(string msg, MsgBoxData[] btns, UIMessageBox.CloseHandler callBack, bool clickEmptyClose = true, WindowLayer layer = WindowLayer.TopMost)
        {
            if (m_msgBox == null)
            {
                // Created once and reused; each call moves the same box to the requested layer and
                // to the front.
                var go = ResManager.Current.LoadAsset(MsgBoxResId).Initialize();
                m_msgBox = go.GetComponent<UIMessageBox>();
                if (m_msgBox == null)
                {
                    m_msgBox = go.AddComponent<UIMessageBox>();
                }
            }
            m_msgBox.transform.SetParent(GetLayer(layer), false);
            m_msgBox.transform.SetAsLastSibling();
            m_msgBox.gameObject.SetActive(true);
            m_msgBox.SetMessage(msg, btns, callBack, clickEmptyClose);
        }

        /// <summary>
        /// 世界坐标转换为某一UI层下的本地坐标
        /// </summary>
        public Vector3 WorldToCanvas(Vector3 worldPos, WindowLayer layer)
        {
            Vector2 local;
            // Camera.main must exist. It projects the world point into screen space, and the UI
            // camera then maps that point into the layer's local space.
            var screen = Camera.main.WorldToScreenPoint(worldPos);
            RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)GetLayer(layer), screen, m_canvas.Camera, out local);
            return local;
        }
    }
}
