/*
 * Base class for UI windows, which pairs a configuration record with a prefab instance. InitWindow
 * fills windowData from the UI configuration found by the numeric Type. doInitWindow then
 * instantiates the prefab, makes sure it has a Window component, picks a layer from windowData and
 * parents it under UIManager's matching layer, and wires the buttons in initUI. Show, ShowDirectly
 * and Hide flip isShown and Window.Visible and call the onVisibleChange, onOpen and onClose hooks
 * for subclasses. CanAddedToBackSeq and RefreshBackSeqData turn the configured type and show mode
 * into answers about the back stack, which close relies on.
 */
using Cafe;
using Cafe.Core;
using Cafe.GUI.Dlg;
using WelvaBex.Cfg.UI;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.SingletonMono;
using WelvaBex.Managers.UI.Windows;
using System;
using Cafe.Managers.UI;
using UnityEngine;
using UnityEngine.UI;
using Landemex.UI;

namespace WelvaBex.Managers.UI
{
    public class UIBaseWindow
    {

		private bool ishowmainUI = false;
		
        #region window

        protected GameObject root;

        public bool ManualDepth { get; set; }

        public bool IsShowMainUI
        {
            get
            {
                return ishowmainUI;
            }
            set
            {
                ishowmainUI = value;
            }
        }


        private bool isPlayAudio = true;
        public bool IsPlayAudio
        {
            get
            {
                return isPlayAudio;
            }
            set
            {
                isPlayAudio = value;
            }
            
        }

        /// <summary>
        /// Only prepares windowData and builds no objects, so it must come before doInitWindow,
        /// whose setWindowLayer reads windowData.windowType.
        /// </summary>
        public virtual void InitWindow()
        {
            
            this.initWindowData();
        }

        /// <summary>
        /// Guards Show, ShowDirectly and Hide so a repeated call returns before any hook runs.
        /// </summary>
        protected bool isShown = false;
        public UIType Type { get; set; }
        public bool IsShown
        {
            get
            {
                return isShown;
            }
        }

        protected virtual void doInitWindow(ResId resId)
        {
            DebugUtil.LogDebug("doInitWindow " + resId);

            // Instantiate then receives the prefab; the null test below turns a missing instance
            // into an exception that names the resId.
            var data = SingletonMono<ResManager>.Current.LoadAsset(resId);
            var prefab = data.LoadPrefab();

            root = GameObject.Instantiate(prefab);

            if (root == null)
            {
                throw new System.NullReferenceException(string.Format("{0} 资源不存在", resId));
            }

            // A Window component in the prefab is reused; otherwise one is added, so window is
            // never null past this point.
            window = root.GetComponent<Window>();

            if (window == null)
            {
                window = root.AddComponent<Window>();
            }

            // The name is the numeric Type, then its enum name, then the resId.
            root.name = string.Format("{0}_{1}_{2}", (uint)Type, Type, resId);
            // Frame updates are forwarded through the component, so subclasses only override
            // update.
            window.updateHandler = this.update;
            this.transform = window.transform;

            this.setWindowLayer();

            var realLayer = SingletonMono<UIManager>.Current.GetLayer(window.windowLayer);
            // Passing false keeps the prefab's local layout instead of its world position.
            transform.SetParent(realLayer, false);

            if(window.windowLayer == WindowLayer.Top)
            {
                var parentSd = realLayer.parent.GetComponent<RectTransform>().sizeDelta;
                // Swaps the parent's width and height: a 1920×1080 parent gives this window
                // 1080×1920.
                transform.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(parentSd.y, parentSd.x);
            }

            this.initUI();
        }

        protected virtual void update()
        {

        }

        /// <summary>
        /// A windowType outside these three cases leaves windowLayer as the component already had
        /// it.
        /// </summary>
        protected virtual void setWindowLayer()
        {
            switch (this.windowData.windowType)
            {
                case UIWindowType.Normal:
                    this.window.windowLayer = WindowLayer.Normal;
                    break;
                case UIWindowType.Fixed:
                    this.window.windowLayer = WindowLayer.Lower;
                    break;
                case UIWindowType.PopUp:
                    this.window.windowLayer = WindowLayer.Top;
                    break;
            }
        }

        protected virtual void initUI()
        {
            //初始化窗口关闭
            lf = window.GetUIByName<Button>("closeBtn");
            if (lf != null)
            {
                lf.onClick.AddListener(close);
            }
            // Only buttons present now, inactive ones included, get the click sound; buttons added
            // later do not.
            var buttons = window.GetComponentsInChildren<Button>();
            foreach (var btn in buttons)
            {
                btn.onClick.AddListener(playButtonAudio);
            }
        }

        protected Button lf;

        protected void playButtonAudio()
        {
            SingletonMono<AudioMgr>.Current.PlayAudioByPass(ResId.mk(3, 1, 13));
        }

        public virtual void InitToggle(int index)
        {
            if (window == null)
            {
                return;
            }
        }

        public WindowData windowData;
        protected ShowWindowData showWindowData;

        protected virtual void initWindowData()
        {
            // Filled only once. Later calls keep the first values, and a windowData set from
            // outside is never overwritten.
            if (windowData == null)
            {
                windowData = new WindowData();

                UIConfiguration cfg = Singleton<UIConfigurationMgr>.Current.getCfg((uint)Type);

                windowData.colliderMode = cfg.colliderMode;
                windowData.isStartWindow = cfg.isStartWindow;
                windowData.showMode = cfg.showMode;
                windowData.touchClose = cfg.touchClose;
                windowData.windowType = cfg.windowType;
                windowData.isPreLoad = cfg.isPreLoad;
                windowData.currencys = cfg.GetCurrencyShow;
            }
        }

        /// <summary>
        /// If the window is already shown, showData is ignored. showData is stored only when
        /// forceResetWindow is set, and ResetWindow runs before onVisibleChange and onOpen.
        /// </summary>
        public virtual void Show(ShowWindowData showData = null)
        { 
            if (isShown)
            {
                return;
            }
            isShown = true;
          
            window.Visible = true;
            if (showData != null && showData.forceResetWindow)
            {
                showWindowData = showData;
                ResetWindow();
            }
            this.onVisibleChange();
            this.onOpen();
        }

        public virtual void Hide(System.Action action = null)
        {
            if (!isShown)
            {
                return;
            }
            isShown = false;
            
            window.Visible = false;
            this.onVisibleChange();
            this.onClose();
            // The callback runs only when the window was actually shown and has now been hidden.
            if (action != null)
            {
                action();
            }
        }

        public void Close()
        {
            this.close();
        }

        /// <summary>
        /// Same path as Show, without showData or ResetWindow.
        /// </summary>
        public virtual void ShowDirectly()
        {
            if (isShown)
            {
                return;
            }
            isShown = true;
            window.Visible = true;
            this.onVisibleChange();
            this.onOpen();
        }

        protected virtual void close()
        {
            // Back-stack windows first ask UIManager to return to the previous window, with false,
            // and then hide this one, so the stack is settled before the hide.
            if (CanAddedToBackSeq)
            {
                SingletonMono<UIManager>.Current.ReturnWindow(false);
            }
            UIManager.Current.HideWindow(this);
			
			UIManager.Current.CheckWindowColliderBG();
        }

        public virtual void ResetWindow()
        {

        }

        public Type WindowType
        {
            get
            {
                return this.GetType();
            }
        }

        protected Type preWindowType;

        public Type PreWindowType
        {
            get
            {
                return this.preWindowType;
            }
        }

        public ShowWindowData ShowWindowData
        {
            get
            {
                return this.showWindowData;
            }
            set
            {
                this.showWindowData = value;
            }
        }

        protected Transform transform;

        public Transform Transform
        {
            get
            {
                return this.transform;
            }
        }

        protected GameObject gameObject { get { return root; } }

        protected Window window;

        public Window Window
        {
            get
            {
                return this.window;
            }
        }

        /// <summary>
        /// True only when the type is neither PopUp nor Fixed and the show mode is neither
        /// NoNeedBack nor DoNothing: a Normal window set to NeedBack qualifies.
        /// </summary>
        public bool CanAddedToBackSeq
        {
            get
            {
                var windowData = this.windowData;
                if (windowData.windowType == UIWindowType.PopUp)
                {
                    return false;           // 弹窗类型的，不加入到回退栈
                }
                if (windowData.windowType == UIWindowType.Fixed)
                {
                    return false;           // 固定类型的，如MainUI，不加入到回退栈
                }
                if ( windowData.showMode == UIWindowShowMode.NoNeedBack)
                {
                    return false;           // 不需要返回的，不需要加入到回退栈
                }
                if (windowData.showMode == UIWindowShowMode.DoNothing)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True only for the HideOther and NeedBack show modes.
        /// </summary>
        public bool RefreshBackSeqData
        {
            get
            {
                if (windowData.showMode == UIWindowShowMode.HideOther)
                {
                    return true;
                }
                if (windowData.showMode == UIWindowShowMode.NeedBack)
                {
                    return true;
                }
                return false;
            }
        }

        public virtual void DestroyWindow()
        {
            BeforeDestroyWindow();
            // The Window component sits on root, so this destroys the whole instance after the
            // subclass hook has run.
            GameObject.Destroy(this.window.gameObject);
        }

        protected virtual void BeforeDestroyWindow()
        {

        }

        private BoolDelegate m_returnPreLogic;

        /// <summary>
        /// Holds one delegate, so each registration replaces the one before it.
        /// </summary>
        public virtual void RegisterReturnLogic(BoolDelegate newLogic)
        {
            m_returnPreLogic = newLogic;
        }

        public virtual bool ExecuteReturnLogic()
        {
            // Without a registered delegate it reports false.
            if (m_returnPreLogic != null)
            {
                return m_returnPreLogic();
            }
            return false;
        }
        #endregion

        protected virtual void onVisibleChange()
        {
        }

        /// <summary>
        /// 当按下mask place时触发
        /// </summary>
        public virtual void OnMaskPanelPointerClick()
        {
            // Takes the same path as the close button, including the back-stack step.
            this.close();
        }


        /// <summary>
        /// Acts on root directly and leaves isShown alone, so Visible and IsShown can disagree
        /// after a direct set.
        /// </summary>
        public bool Visible
        {
            get
            {
                return root.activeSelf;
            }
            set
            {
                root.SetActive(value);
                this.onVisibleChange();
            }
        }

        protected virtual void onOpen()
        {
        }

        public virtual void SetConfig(string[] str)
        {
        }

        protected virtual void onClose()
        {
        }

        

        public virtual void onDrop(int target)
        {
            
        }

        public virtual void onSettlement(int score)
        {

        }

        /// <summary>
        /// Makes sure at least count children exist and shows exactly the first count. It counts T
        /// components under the container, inactive ones included, and clones the first child, or
        /// childObj when the container is empty, to make up the shortfall. It returns null if it
        /// has nothing to clone.
        /// </summary>
        public static T[] AddChild<T>(GameObject childObj, Transform childContaier, int count)
        {
            var childrens = childContaier.GetComponentsInChildren<T>(true);
            if (childrens.Length < count)
            {
                if (childContaier.childCount == 0 && childObj == null)
                {
                    return null;
                }
                GameObject go = childContaier.childCount > 0 ? childContaier.GetChild(0).gameObject : childObj;
                // With 2 components found and count 5, this makes 3 clones.
                for (int i = 0; i < count - childrens.Length; i++)
                {
                    var child = GameObject.Instantiate(go);
                    // The parent is set with world position kept, then scale and local position
                    // are reset so clones line up with the first child's layout.
                    child.transform.SetParent(childContaier);
                    child.transform.localScale = Vector3.one;
                    child.transform.localPosition = Vector3.zero;
                }
            }
            // Children past count are deactivated: 4 children with count 2 leaves children 0 and 1
            // active.
            for (int i = 0; i < childContaier.childCount; i++)
            {
                if (i < count)
                {
                    childContaier.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    childContaier.GetChild(i).gameObject.SetActive(false);
                }
            }
            // Without the true flag, components on inactive children are left out, so only the
            // shown entries come back.
            return childContaier.GetComponentsInChildren<T>();
        }
    }

}
