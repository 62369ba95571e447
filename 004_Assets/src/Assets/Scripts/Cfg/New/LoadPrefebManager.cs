using WelvaBex.Cfg.Base;
using WelvaBex.Managers.UI;

public class LoadPrefebManager : CfgMgrBase<LoadPrefebCfgItem, LoadPrefebManager>
{
    // 配置文件名
    public const string CfgName = "UIPrefebConfig.txt";

    /// <summary>
    /// 记录
    /// </summary>
    private LoadPrefebCfgItem item;

    public int ItemCount
    {
        get
        {
            return _cfgDic.Count;
        }
    }

    /// <summary>
    /// 获取
    /// </summary>
    public LoadPrefebCfgItem GetItem(uint key)
    {
        if (_cfgDic.ContainsKey(key))
        {
            item = _cfgDic[key];
        }
        return item;
    }
}
