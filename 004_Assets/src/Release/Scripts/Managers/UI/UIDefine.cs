/*
 * Shared UI definitions: window layers whose values are canvas sorting orders, the modes for how a
 * window is shown, closed and blocks input, the UIType id wrapper, per-window settings and the
 * widget interface.
 */
using System.Collections.Generic;
using WelvaBex.Managers.Res;

namespace WelvaBex.Managers.UI
{
    /// <summary>
    /// UI层级: 名字是UI根节点下的画布, 数值是画布的sortingOrder
    /// </summary>
    public enum WindowLayer
    {
        /// <summary>
        /// A higher sortingOrder draws on top, so ToolTip covers every other layer and BottomMost
        /// lies under all of them.
        /// </summary>
        BottomMost = 0,
        Lower = 100,
        Normal = 200,
        Top = 300,
        TopMost = 400,
        Loading = 500,
        ToolTip = 600,
    }

    /// <summary>
    /// 场景UI画布的层级
    /// </summary>
    public enum UISceneLayer
    {
        Bottom,
        Normal,
        Top,
    }

    public enum UIWindowType
    {
        Normal,     // 普通界面, 可加入回退栈
        Fixed,      // 固定界面, 如主界面
        PopUp,      // 弹窗
    }

    public enum UIWindowShowMode
    {
        DoNothing,
        HideOther,  // 打开时隐藏其他界面, 关闭时恢复
        NeedBack,   // 关闭时回到上一界面
        NoNeedBack,
    }

    public enum UIWindowColliderMode
    {
        None,
        Normal,     // 透明背景, 挡住下层点击
        WithBg,     // 半透明黑色背景
    }

    public enum UIWindowUnlockMode
    {
        None,
        Level,
        Task,
    }

    /// <summary>
    /// 界面编号(UIConfiguration的id); kUIWindow/kUIGroup是界面预设和UI图集的一级资源包ID
    /// </summary>
    public struct UIType
    {
        /// <summary>
        /// These are constants bound at compile time to ResId.WND and ResManager.UI_PACK_ID, so
        /// they change whenever those change.
        /// </summary>
        public const int kUIWindow = ResId.WND;
        public const int kUIGroup = ResManager.UI_PACK_ID;

        uint m_id;

        public static explicit operator uint(UIType type)
        {
            // The explicit cast and ToString both expose the raw id; ToString writes it in
            // decimal.
            return type.m_id;
        }

        public override string ToString()
        {
            return m_id.ToString();
        }
    }

    public delegate bool BoolDelegate();

    public class WindowData
    {
        /// <summary>
        /// colliderMode, showMode and windowType take their values from the enums above.
        /// </summary>
        public UIWindowColliderMode colliderMode;
        public bool isStartWindow;
        public UIWindowShowMode showMode;
        public bool touchClose;
        public UIWindowType windowType;
        public uint isPreLoad;
        public List<int> currencys;
    }

    public class ShowWindowData
    {
        public UIType uiType;
        public bool forceResetWindow;
        public bool forceClearBackSeqData;
    }

    public interface IUIWidget
    {
        bool IsPreLoad { get; set; }

        void Init(ResId id);

        void CloseEvent();
    }
}
