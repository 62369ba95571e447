/*
 * Exposes the UI configuration rows loaded by CfgMgrBase as a dictionary and a count, with lookup
 * by uint key.
 */
using WelvaBex.Cfg.Base;
using System.Collections.Generic;

namespace WelvaBex.Cfg.UI
{
    public class UIConfigurationMgr : CfgMgrBase<UIConfiguration, UIConfigurationMgr>
    {
        public const string CfgName = "UIConfiguration.txt";

        private UIConfiguration mapItem;

        /// <summary>
        /// This returns the base dictionary itself, not a copy, so callers that change it change
        /// the manager's data.
        /// </summary>
        public Dictionary<uint, UIConfiguration> MapCfgs
        {
            get
            {
                return _cfgDic;
            }
        }

        public int MapCount
        {
            get
            {
                return _cfgDic.Count;
            }
        }

        public UIConfiguration GetMapItem(uint key)
        {
            // The field is reset first so a missing key yields the default value instead of the
            // last found row.
            mapItem = default(UIConfiguration);
            if (_cfgDic.ContainsKey(key))
            {
                mapItem = _cfgDic[key];
            }
            return mapItem;
        }
    }
}
