/*
 * Debug panel window loaded from its resource id and always placed on the TopMost layer through
 * the setWindowLayer override.
 */
using WelvaBex.Managers.Res;

namespace WelvaBex.Managers.UI
{
    /// <summary>
    /// 调试面板(F1/Z 开关)
    /// </summary>
    public class DebugWindows : UIBaseWindow
    {
        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 1, 2));
        }

        protected override void setWindowLayer()
        {
            window.windowLayer = WindowLayer.TopMost;
        }
    }
}
