/*
 * Row type for main UI button config, filled by column name: display name, layout group, sort
 * weight, icon resource and target UI.
 */
using WelvaBex.Cfg.Base;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

namespace WelvaBex.Cfg.MainUI
{
    public class MainUIBtnCfg:CfgItemBase
    {
        public enum BtnLayout
        {
            Horizontal,  // 水平排列
            Vertical,    // 垂直排列
            Center,      // 三角中心
            Left,        // 左侧
        }

        public string name;
        public BtnLayout layout;
        public int sort;
        public ResId icon;

        public UIType ui;
    }
}
