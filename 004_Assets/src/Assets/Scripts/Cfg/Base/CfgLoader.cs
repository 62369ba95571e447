/*
 * Builds a bundle path from a config name and returns the text of that bundle's first asset. It
 * asks ResManager.Current.LoadConfig for the bundle. It returns an empty string, after logging,
 * when the bundle or its asset is missing.
 */
using DorbeTor;
using AssetBundleFrameWork;
using WelvaBex.Managers.Res;
using GARROLIX.Utils;
using System;
using UnityEngine;

namespace WelvaBex.Cfg.Base
{
    public class CfgLoader
    {
        public static string loadCfg(string cfgName)
        {
            if (string.IsNullOrEmpty(cfgName))
            {
                Loger.LogError("loadCfg string empty");
            }

            // Names are normalised before building the path, so "Item_Config" becomes "itemconfig"
            // and the path becomes "cfg/itemconfig.u".
            cfgName = cfgName.ToLower();
            cfgName = cfgName.Replace("_", string.Empty);

            string path = "cfg/" + cfgName + ".u";
            path = path.ToLower();

            LoadedAssetBundle bundle = ResManager.Current.LoadConfig(path);

            if (bundle == null)
            {
                Loger.LogError("file not exist (bundle):" + path);
                return string.Empty;
            }

            // Only the first asset name in the bundle is read, so each config bundle is expected
            // to hold its text as that asset.
            TextAsset asset = bundle.assetBundle.LoadAsset<TextAsset>(bundle.assetBundle.GetAllAssetNames()[0]);

            if (asset == null)
            {
                Loger.LogError("content string empty");
                return string.Empty;
            }

            string content = asset.text;
            return content;
        }
    }
}
