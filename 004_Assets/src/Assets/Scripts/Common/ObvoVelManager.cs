using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ObvoVelFrameWork
{
    /// <summary>
    /// 已加载的资源包, mainAssetName 为包内第一个资源
    /// </summary>
    public class ObvoVelBundle
    {
        public AssetBundle assetBundle;
        public string mainAssetName;
    }

    /// <summary>
    /// 已加载资源包缓存 (包名 -> 包)
    /// </summary>
    public static class ObvoVelCache
    {
        internal static readonly Dictionary<string, ObvoVelBundle> Bundles = new Dictionary<string, ObvoVelBundle>();

        public static void UnloadAssetBundle(string bundleName)
        {
            ObvoVelBundle bundle;
            if (Bundles.TryGetValue(bundleName, out bundle)) bundle.assetBundle.Unload(false);
            Bundles.Remove(bundleName);
        }
    }

    /// <summary>
    /// 资源包管理: 从 FolderPath 目录读包, ManifestName 为总清单包
    /// </summary>
    public class ObvoVelManager
    {
        public static string FolderPath;
        public static string ManifestName;

        private static ObvoVelManager m_instance;

        public static ObvoVelManager Instance
        {
            get { return m_instance ?? (m_instance = new ObvoVelManager()); }
        }

        private MonoBehaviour m_runner;

        public void Init(GameObject root)
        {
            m_runner = root.GetComponent<MonoBehaviour>();
            loadManifest();
        }

        /// <summary>
        /// 重新读取清单 (解压新资源包后调用), 旧的缓存作废; 未 Init 时只清缓存
        /// </summary>
        public void loadManifest()
        {
            foreach (var cached in ObvoVelCache.Bundles.Values) cached.assetBundle.Unload(false);
            ObvoVelCache.Bundles.Clear();
            if (ManifestName != null)
            {
                LoadAssetBundle(ManifestName);
            }
        }

        public ObvoVelBundle LoadAssetBundle(string bundleName)
        {
            ObvoVelBundle bundle;
            if (!ObvoVelCache.Bundles.TryGetValue(bundleName, out bundle))
            {
                var assetBundle = AssetBundle.LoadFromFile(FolderPath + "/" + bundleName);
                if (assetBundle == null)
                {
                    return null;
                }
                var names = assetBundle.GetAllAssetNames();
                bundle = new ObvoVelBundle { assetBundle = assetBundle, mainAssetName = names.Length > 0 ? names[0] : string.Empty };
                ObvoVelCache.Bundles.Add(bundleName, bundle);
            }
            return bundle;
        }

        public void LoadAssetBundleAsyn(string bundleName, Action<ObvoVelBundle> callBack)
        {
            m_runner.StartCoroutine(doLoadAssetBundleAsyn(bundleName, callBack));
        }

        IEnumerator doLoadAssetBundleAsyn(string bundleName, Action<ObvoVelBundle> callBack)
        {
            yield return null;
            callBack(LoadAssetBundle(bundleName));
        }
    }
}
