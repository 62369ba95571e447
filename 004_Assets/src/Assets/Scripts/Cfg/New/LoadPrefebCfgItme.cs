/*
 * Config row with a semicolon-separated resource string and a script name; GetResId builds a ResId
 * from the first three numbers.
 */
using WelvaBex.Cfg.Base;
using System;
using WelvaBex.Managers.Res;

public class LoadPrefebCfgItem : CfgItemBase
{
    public string resid;
    public string scriptname;

    public ResId GetResId()
    {
        var array = resid.Split(';');
        return ResId.mk(array[0].ToInt32(), array[1].ToInt32(), array[2].ToInt32());
    }
}
