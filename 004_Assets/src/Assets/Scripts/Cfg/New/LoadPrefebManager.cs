/*
 * Looks up UI prefab config rows by uint key in the dictionary filled by CfgMgrBase. It also
 * instantiates a prefab by ResId and attaches the script type named by each row whose ResId
 * matches. Rows whose type name does not resolve add nothing.
 */
using System;
using UnityEngine;
using WelvaBex.Cfg.Base;
using WelvaBex.Managers.Res;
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
        // The shared field is reset first, so a missing key returns null rather than the previous
        // lookup's row.
        item = null;
        if (_cfgDic.ContainsKey(key))
        {
            item = _cfgDic[key];
        }
        return item;
    }

    /// <summary>
    /// 实例化预设, 挂上配置里对应的脚本
    /// </summary>
    public GameObject GetPrefebObj(ResId resId)
    {
        var go = ResManager.Current.LoadAsset(resId).Initialize();
        if (go == null)
        {
            return null;
        }
        foreach (var cfg in items)
        {
            // Type.GetType resolves a plain name only from the calling assembly or mscorlib,
            // unless the name is assembly-qualified; otherwise it yields null and the row is
            // skipped.
            var type = cfg.GetResId() == resId ? Type.GetType(cfg.scriptname) : null;
            // This check keeps a component from being added twice when the prefab already has it
            // or two rows name the same script.
            if (type != null && go.GetComponent(type) == null)
            {
                go.AddComponent(type);
            }
        }
        return go;
    }
}
