/*
 * Manager for MainUIBtn.txt that returns the buttons of one layout group in sort order.
 */
using System.Collections.Generic;
using WelvaBex.Cfg.Base;

namespace WelvaBex.Cfg.MainUI
{
    public class MainUIBtnCfgMgr : CfgMgrBase<MainUIBtnCfg, MainUIBtnCfgMgr>
    {
        public const string CfgName = "MainUIBtn.txt";

        public List<MainUIBtnCfg> GetBtnCfgs(MainUIBtnCfg.BtnLayout layout)
        {
            var mainBtnCfgs = new List<MainUIBtnCfg>();
            for (int i = 0; i < items.Count; i++)
            {
                if(items[i].layout == layout)
                {
                    mainBtnCfgs.Add(items[i]);
                }
            }

            // The comparison is reversed, so higher sort values come first: sort 5 is placed
            // before sort 2.
            mainBtnCfgs.Sort((v1, v2) =>
            {
                return v2.sort.CompareTo(v1.sort);
            });

            return mainBtnCfgs;
        }
    }
}
