/*
 * Loads Unity asset bundles from files under FolderPath and keeps each one in a shared name-keyed
 * cache, so a bundle is opened only once until it is unloaded. Init takes the coroutine runner
 * from root and reads the manifest bundle. loadManifest first unloads and forgets every cached
 * bundle. The async load waits one frame, then does the same synchronous load and passes the
 * result to the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundleFrameWork
{
    /// <summary>
    /// 已加载的资源包, mainAssetName 为包内第一个资源
    /// </summary>
    public class LoadedAssetBundle
    {
        public AssetBundle assetBundle;
        public string mainAssetName;
    }

    /// <summary>
    /// 已加载资源包缓存 (包名 -> 包)
    /// </summary>
    public static class AssetBundleCache
    {
        internal static readonly Dictionary<string, LoadedAssetBundle> Bundles = new Dictionary<string, LoadedAssetBundle>();

        public static void UnloadAssetBundle(string bundleName)
        {
            LoadedAssetBundle bundle;
            // Unload(false) frees the bundle but keeps assets already taken from it alive. Remove
            // does nothing when the name was not cached.
            if (Bundles.TryGetValue(bundleName, out bundle)) bundle.assetBundle.Unload(false);
            Bundles.Remove(bundleName);
        }
    }

    /// <summary>
    /// 资源包管理: 从 FolderPath 目录读包, ManifestName 为总清单包
    /// </summary>
    public class AssetBundleManager
    {
        public static string FolderPath;
        public static string ManifestName;

        private static AssetBundleManager m_instance;

        public static AssetBundleManager Instance
        {
            get { return m_instance ?? (m_instance = new AssetBundleManager()); }
        }

        private MonoBehaviour m_runner;

        public void Init(GameObject root)
        {
            // Takes the first MonoBehaviour on root. LoadAssetBundleAsyn needs it to start its
            // coroutine.
            m_runner = root.GetComponent<MonoBehaviour>();
            loadManifest();
        }

        /// <summary>
        /// 重新读取清单 (解压新资源包后调用), 旧的缓存作废; 未 Init 时只清缓存
        /// </summary>
        public void loadManifest()
        {
            // Unloaded before Clear, because once the map is cleared the bundles could no longer
            // be reached to unload them.
            foreach (var cached in AssetBundleCache.Bundles.Values) cached.assetBundle.Unload(false);
            AssetBundleCache.Bundles.Clear();
            if (ManifestName != null)
            {
                LoadAssetBundle(ManifestName);
            }
        }

        public LoadedAssetBundle LoadAssetBundle(string bundleName)
        {
            LoadedAssetBundle bundle;
            if (!AssetBundleCache.Bundles.TryGetValue(bundleName, out bundle))
            {
                var assetBundle = AssetBundle.LoadFromFile(FolderPath + "/" + bundleName);
                if (assetBundle == null)
                {
                    // A bundle that fails to load is not cached, so every later call tries the
                    // file again and also returns null.
                    return null;
                }
                var names = assetBundle.GetAllAssetNames();
                // A bundle with no assets gets an empty mainAssetName.
                bundle = new LoadedAssetBundle { assetBundle = assetBundle, mainAssetName = names.Length > 0 ? names[0] : string.Empty };
                AssetBundleCache.Bundles.Add(bundleName, bundle);
            }
            return bundle;
        }

        public void LoadAssetBundleAsyn(string bundleName, Action<LoadedAssetBundle> callBack)
        {
            m_runner.StartCoroutine(doLoadAssetBundleAsyn(bundleName, callBack));
        }

        IEnumerator doLoadAssetBundleAsyn(string bundleName, Action<LoadedAssetBundle> callBack)
        {
            yield return null;
            callBack(LoadAssetBundle(bundleName));
        }
    }
}
