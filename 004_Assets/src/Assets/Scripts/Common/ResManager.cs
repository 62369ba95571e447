/*
 * Finds game assets by a three-part ResId and loads them from asset bundles. ResManager keeps one
 * ResLoader per bundle name. For most ids LoadAsset(ResId) returns that loader, which treats the
 * first asset in its bundle as the main asset. For ids whose first part equals UI_PACK_ID it
 * returns a UIResLoaderAdapter: every id with the same first two parts shares one bundle, and the
 * adapter picks an asset by the number that starts its file name. The typed LoadAsset<T> helpers
 * skip this cache and call AssetBundleManager directly. ResManager.Awake must run first, since it
 * sets the bundle folder and manifest and preloads the shared bundles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AssetBundleFrameWork;
using UnityEngine;

namespace WelvaBex.Managers.Res
{
    /// <summary>
    /// Parse and ParseOne return Empty on malformed text, and ResIdSplit drops any piece equal to
    /// Empty.
    /// </summary>
    [Serializable]
    public struct ResId
    {
        public int FirstId;
        public int SecondId;
        public int ThirdId;

        public static readonly ResId Empty = mk(0, 0, 0);

        //一级目录: 界面 / 图片
        public const int WND = 2;
        public const int SPRITE = 4;

        public static ResId mk(int first, int second, int third)
        {
            return new ResId() { FirstId = first, SecondId = second, ThirdId = third };
        }

        /// <summary>
        /// Uses all three parts: id (3,5,12) gives "3/5/12.u".
        /// </summary>
        public string AssetBundleName
        {
            get { return FirstId + "/" + SecondId + "/" + ThirdId + ".u"; }
        }

        /// <summary>
        /// For UI ids the third part is left out, because one bundle holds every asset of the
        /// group: (7,2,15) gives "7/2.u"; other ids give the same value as AssetBundleName.
        /// </summary>
        public string BundleName
        {
            get
            {
                if (FirstId == ResManager.UI_PACK_ID)
                {
                    return FirstId + "/" + SecondId + ".u";
                }
                return FirstId + "/" + SecondId + "/" + ThirdId + ".u";
            }
        }

        /// <summary>
        /// For UI ids the third part is added after the full name: (7,2,15) gives "7/2/15.u_15".
        /// </summary>
        public string FullBundleName
        {
            get
            {
                if (FirstId == ResManager.UI_PACK_ID)
                {
                    return string.Format("{0}_{1}", AssetBundleName, ThirdId);
                }
                return AssetBundleName;
            }
        }
        //"1,1,1"
        public static ResId Parse(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return Empty;
            }

            var arr = s.Split(',');
            if (arr.Length != 3)
            {
                return Empty;
            }

            int i0 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[0]);
            int i1 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[1]);
            int i2 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[2]);

            return mk(i0, i1, i2);
        }
        //"1;1;1"
        public static ResId ParseOne(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return Empty;
            }

            var arr = s.Split(';');
            if (arr.Length != 3)
            {
                return Empty;
            }

            int i0 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[0]);
            int i1 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[1]);
            int i2 = WelvaBex.Utils.Xml.XmlParseUtil.ParseInt(arr[2]);

            return mk(i0, i1, i2);
        }

        public static bool operator ==(ResId left, ResId right)
        {
            return (left.FirstId == right.FirstId)
                && (left.SecondId == right.SecondId)
                && (left.ThirdId == right.ThirdId);
        }

        public static bool operator !=(ResId left, ResId right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Adds each part on its own: (1,2,3) + (0,1,0) gives (1,3,3).
        /// </summary>
        public static ResId operator +(ResId left, ResId right)
        {
            ResId id = mk
            (
                left.FirstId + right.FirstId,
                left.SecondId + right.SecondId,
                left.ThirdId + right.ThirdId
            );
            return id;
        }

        public static ResId operator -(ResId left, ResId right)
        {
            ResId id = mk
            (
                left.FirstId - right.FirstId,
                left.SecondId - right.SecondId,
                left.ThirdId - right.ThirdId
            );
            return id;
        }
        //ResIdSplit // "1,1,1;2,2,2"
        public static ResId[] ResIdSplit(string resId, char split = ';')
        {
            var resIds = new List<ResId>();
            if (resId != null)
            {
                var turStrs = resId.Split(split);
                foreach (var turStr in turStrs)
                {
                    var tmpId = Parse(turStr);
                    if (tmpId != Empty)
                    {
                        resIds.Add(tmpId);
                    }
                }
            }
            return resIds.ToArray();

        }

        /// <summary>
        /// A non-null object that isn't a ResId makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = (ResId)obj;
            return (FirstId == other.FirstId) && (SecondId == other.SecondId) && (ThirdId == other.ThirdId);
        }

        public bool Equals(ResId other)
        {
            return (FirstId == other.FirstId) && (SecondId == other.SecondId) && (ThirdId == other.ThirdId);
        }

        /// <summary>
        /// Multiplies by 397 and XORs with each part in turn; the unchecked block lets the
        /// multiplication wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = FirstId;
                hashCode = (hashCode * 397) ^ SecondId;
                hashCode = (hashCode * 397) ^ ThirdId;
                return hashCode;
            }
        }

        public override string ToString()
        {
            return "ResId: " + FirstId + "_" + SecondId + "_" + ThirdId;
        }

        /// <summary>
        /// Writes the comma form that Parse reads back, so (1,2,3) gives "1,2,3".
        /// </summary>
        public string ToCfgString()
        {
            return FirstId + "," + SecondId + "," + ThirdId;
        }

    }

    /// <summary>
    /// Wraps one bundle name. State moves from None to Loading to Loaded or Error. Bundles whose
    /// names start with "common/" are marked canNotUnload, so Clear never unloads them.
    /// </summary>
    public class ResLoader : IAssetRes
    {
       
        private static readonly string Common_PreFix = "common/";
        private  enum State
        {
            None = 0,
            Error,
            Loading,
            Loaded,
        }

        private State m_state;

        private string m_assetBundleName;

        public bool isLoaded { get { return m_state == State.Loaded; } }

        public string AssetBundleName
        {
            get { return m_assetBundleName; }
        }

        public string m_mainResName;

        public LoadedAssetBundle m_loadedBundle;

        public AssetBundle Bundle
        {
            get { return m_loadedBundle.assetBundle; }
        }

        public bool canNotUnload;

        public ResLoader(string bundleName)
        {
            m_state = State.None;
            m_assetBundleName = bundleName;

            if (bundleName.StartsWith(Common_PreFix))
                canNotUnload = true;

        }

        /// <summary>
        /// Synchronous. It returns at once only when the state is Loaded, so a loader in Loading or
        /// Error state loads again here.
        /// </summary>
        public IAssetRes Load()
        {
            if (m_state == State.Loaded)
            {
                return this;
            }

            m_loadedBundle = AssetBundleManager.Instance.LoadAssetBundle(m_assetBundleName);

            if (m_loadedBundle == null)
            {
                m_state = State.Error;
            }
            else
            {
                // Picks the asset name that every Load* method reads; it runs before the state
                // becomes Loaded.
                initMainResName();
                m_state = State.Loaded;
            }

            return this;
        }

        /// <summary>
        /// Starts only from None or Error, so a repeat call while loading or after loading does
        /// nothing; the completion callback sets the final state.
        /// </summary>
        public void LoadAsyn()
        {
            if (m_state != State.None && m_state != State.Error)
            {
                return;
            }
            m_state = State.Loading;
            AssetBundleManager.Instance.LoadAssetBundleAsyn(m_assetBundleName, bundle =>
             {
                 m_loadedBundle = bundle;
                 if (m_loadedBundle == null)
                 {
                     m_state = State.Error;
                 }
                 else
                 {
                     initMainResName();
                     m_state = State.Loaded;
                 }
             });
        }

        /// <summary>
        /// Reads the main asset by name; it checks only whether a bundle is present, not the state.
        /// </summary>
        public GameObject LoadPrefab()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<GameObject>(m_mainResName) : null;
        }

        public GameObject LoadPrefabAysn()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<GameObject>(m_mainResName) : null;
        }

        /// <summary>
        /// The callback runs once the async request completes, or straight away with null when
        /// there is no bundle.
        /// </summary>
        public void LoadPrefabAsyn(Action<GameObject> callBack)
        {
            if (m_loadedBundle != null)
            {
                var request = m_loadedBundle.assetBundle.LoadAssetAsync<GameObject>(m_mainResName);
                request.completed += op => callBack(request.asset as GameObject);
            }
            else
            {
                callBack(null);
            }
        }

        public Sprite LoadSprite()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<Sprite>(m_mainResName) : null;
        }

        public RenderTexture LoadRenderTexture()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<RenderTexture>(m_mainResName) : null;
        }

        public AudioClip LoadAudio()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<AudioClip>(m_mainResName) : null;
        }

        public Texture2D LoadTexture2D()
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<Texture2D>(m_mainResName) : null;
        }

        public UnityEngine.Object LoadOther(Type type)
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset(m_mainResName, type) : null;
        }

        public T LoadAsset<T>() where T : UnityEngine.Object
        {
            return m_loadedBundle != null ? m_loadedBundle.assetBundle.LoadAsset<T>(m_mainResName) : null;
        }

        /// <summary>
        /// BugFixedShaderLost, in Utility, looks each renderer's shader up again by name on the new
        /// instance.
        /// </summary>
        public GameObject Initialize()
        {
            GameObject prefab = LoadPrefab();
            if (prefab != null)
            {
                GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
                Utility.BugFixedShaderLost(go);
                return go;
            }
            return null;
        }

        /// <summary>
        /// The callback runs only when a prefab was loaded; with a null prefab it is never called.
        /// </summary>
        public void InitializeAysn(Action<GameObject> callBack)
        {
            LoadPrefabAsyn((obj) =>
            {
                if (obj != null)
                {
                    GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
                    Utility.BugFixedShaderLost(go);
                    callBack(go);
                }
            });
        }

        public void InitializeAysn()
        {
          
        }


        IEnumerator DoLoadPrefabAsyn()
        {
            yield return new WaitForSeconds(1f);
            int i = 1;

        }
        /// <summary>
        /// A coroutine form of the async prefab load that instantiates the asset and applies the
        /// shader lookup before calling back.
        /// </summary>
        IEnumerator DoLoadPrefabAsyn(Action<GameObject> callBack)
        {
            if (m_loadedBundle != null)
            {
                var request = m_loadedBundle.assetBundle.LoadAssetAsync<GameObject>(m_mainResName);
                yield return request;
                GameObject go = UnityEngine.Object.Instantiate(request.asset) as GameObject;
                Utility.BugFixedShaderLost(go);
                callBack(go);
            }
            else
            {
                callBack(null);
            }
        }

        /// <summary>
        /// Resets the state to None so the next Load fetches the bundle again; loaders marked
        /// canNotUnload keep their state and their bundle.
        /// </summary>
        public void Clear()
        {
            if (!canNotUnload)
            {
                AssetBundleCache.UnloadAssetBundle(m_assetBundleName);
                m_state = State.None;
            }

        }

        /// <summary>
        /// The first name from GetAllAssetNames becomes the main asset. A bundle with no names
        /// leaves an empty name and logs a warning.
        /// </summary>
        private void initMainResName()
        {
            if (m_loadedBundle != null)
            {
                var names = m_loadedBundle.assetBundle.GetAllAssetNames();
                if (names != null && names.Length > 0)
                {
                    m_mainResName = names[0];
                    return;
                }
            }
            m_mainResName = string.Empty;
            Debug.LogWarning("initMainResName error!");
        }
    }

    public class ResManager : SingletonMono<ResManager>
    {
        /// <summary>
        /// m_assetLoaderDic is keyed by bundle name. m_uiAsset is keyed by the UI id's
        /// AssetBundleName, which includes the third part, so every UI id gets its own adapter
        /// while adapters in the same group share one loader.
        /// </summary>
        private Dictionary<string, ResLoader> m_assetLoaderDic;
        private Dictionary<string, UIResLoaderAdapter> m_uiAsset;

        /// <summary>
        /// Static and read only in Awake: set it before this component wakes to load bundles from
        /// persistentDataPath instead of streaming assets.
        /// </summary>
        public static bool isUpdateLoading = false;

        //一级资源包ID
        public const int UI_PACK_ID = 7;



        void Awake()
        {
            m_assetLoaderDic = new Dictionary<string, ResLoader>();
            m_uiAsset = new Dictionary<string, UIResLoaderAdapter>();
            if (isUpdateLoading)
            {
                AssetBundleManager.FolderPath = string.Format("{0}/{1}", Application.persistentDataPath, "AssetBundle");
            }
            else
            {
                AssetBundleManager.FolderPath = string.Format("{0}/{1}", Utility.streamingAssetsPath, "AssetBundle");
            }
            AssetBundleManager.ManifestName = "AssetBundle";
            // Runs after FolderPath and ManifestName are set, so the manager starts with this
            // folder and manifest.
            AssetBundleManager.Instance.Init(this.gameObject);

            //提前缓存下公共资源
            var fontRes = fetchResloader("font.u");
            // Loaders created here stay cached, so a later request for the same bundle name reuses
            // them.
            fontRes.Load();
            var share = fetchResloader("share.u");
            share.Load();
            var shader = fetchResloader("shader.u");
            shader.Load();
            
        }

        /// <summary>
        /// Uses BundleName and the bundle's mainAssetName. For a UI id such as (7,2,15) this loads
        /// "7/2.u" and its main asset, not the asset picked for 15.
        /// </summary>
        public T LoadAsset<T>(ResId resId) where T : UnityEngine.Object
        {
            var assetBundle = AssetBundleManager.Instance.LoadAssetBundle(resId.BundleName);
         
            return assetBundle.assetBundle.LoadAsset<T>(assetBundle.mainAssetName);
        }

        public GameObject LoadPrefab(ResId resId)
        {
            return LoadAsset<GameObject>(resId);
        }


        public Sprite LoadSprite(ResId resId)
        {
            return LoadAsset<Sprite>(resId);
        }

        public GameObject Initialize(ResId resId)
        {
            GameObject prefab = LoadPrefab(resId);
            if (prefab != null)
            {
                GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
                Utility.BugFixedShaderLost(go);
                return go;
            }
            return null;
        }

        /// <summary>
        /// The coroutine runs on this MonoBehaviour; the bundle is fetched synchronously inside it,
        /// and only the asset request is asynchronous.
        /// </summary>
        public void LoadAssetAsyn<T>(ResId resId, Action<T> callBack) where T : UnityEngine.Object
        {
            this.StartCoroutine(doLoadAssetAsyn<T>(resId, callBack));
        }

        public void LoadPrefabAsyn(ResId resId, Action<GameObject> callback)
        {
            LoadAssetAsyn<GameObject>(resId, callback);
        }

        public void LoadSpriteAsyn(ResId resId, Action<Sprite> callback)
        {
            LoadAssetAsyn<Sprite>(resId, callback);
        }

        /// <summary>
        /// A null asset means the callback is never called; any exception the callback throws is
        /// caught and discarded.
        /// </summary>
        public void InitializeAsyn(ResId resId, Action<GameObject> callback)
        {
            LoadAssetAsyn<GameObject>(resId, gameObject =>
            {
                if (gameObject == null)
                {
                    return;
                }

                GameObject loadedObj = UnityEngine.Object.Instantiate(gameObject) as GameObject;
                Utility.BugFixedShaderLost(loadedObj);
                try
                {
                    callback(loadedObj);
                }
                catch (Exception e)
                {
                }
            });
        }

        /// <summary>
        /// Waits 0.1 seconds, then loads synchronously through LoadAsset&lt;T&gt;.
        /// </summary>
        IEnumerator doEditLoadAssetAsyn<T>(ResId resId, Action<T> callBack)
               where T : UnityEngine.Object
        {

            yield return new WaitForSeconds(0.1f);
            T res = LoadAsset<T>(resId);
            callBack(res);
        }

        IEnumerator doLoadAssetAsyn<T>(ResId resId, Action<T> callBack)
            where T : UnityEngine.Object
        {
            LoadedAssetBundle bundle = null;
            bool isLoad = false;
            bundle = AssetBundleManager.Instance.LoadAssetBundle(resId.BundleName);
            var request = bundle.assetBundle.LoadAssetAsync<T>(bundle.mainAssetName);
            yield return request;
            callBack(request.asset as T);
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="resId"></param>
        /// <returns></returns>
        public IAssetRes LoadAsset(ResId resId)
        {
          
            // UI example (7,2,15): the adapter key is "7/2/15.u" and the shared loader is "7/2.u".
            // Any other id uses one loader per full "a/b/c.u" name.
            if (resId.FirstId == UI_PACK_ID)
            {
                UIResLoaderAdapter loaderAdap;
                if (!m_uiAsset.TryGetValue(resId.AssetBundleName, out loaderAdap))
                {
                    var loader = fetchResloader(resId.FirstId + "/" + resId.SecondId + ".u");
                    loader.Load();
                    loaderAdap = new UIResLoaderAdapter(loader, resId);
                    m_uiAsset.Add(resId.AssetBundleName, loaderAdap);
                }

                // Loads again on each call; this returns at once when already loaded and reloads a
                // bundle that Clear has reset.
                loaderAdap.Loader.Load();

                return loaderAdap;
            }
            else
            {
                var loader = fetchResloader(resId.AssetBundleName);
                loader.Load();
                return loader;
            }
        }

        public void LoadSceneAysn(string sceneName, Action callBack)
        {
         
            if (callBack != null)
                callBack();                       
            
        }
        public void LoadScene(string sceneName)
        {
          
        }

        /// <summary>
        /// Checks once per frame until the loader reports Loaded, then calls back.
        /// </summary>
        IEnumerator doLoadSceneAysn(string sceneName, Action callBack)
        {
            var resLoader = fetchResloader("scene/" + sceneName);
            resLoader.LoadAsyn();
            while (!resLoader.isLoaded)
            {
                yield return null;
            }
            if (callBack != null)
                callBack();
        }


        public LoadedAssetBundle LoadConfig(string path)
        {
            return AssetBundleManager.Instance.LoadAssetBundle(path);
        }


        public string GetEditorAssetRes(ResId resId)
        {
            return EditorAssetResUtil.getPath(resId.FirstId, resId.SecondId, resId.ThirdId);
        }

        /// <summary>
        /// Gets or creates the loader for a name; a new loader isn't loaded until Load or LoadAsyn
        /// is called.
        /// </summary>
        private ResLoader fetchResloader(string assetBundleName)
        {
            ResLoader resLoader;

            if (!m_assetLoaderDic.TryGetValue(assetBundleName, out resLoader))
            {
                resLoader = new ResLoader(assetBundleName);
                m_assetLoaderDic.Add(assetBundleName, resLoader);
            }
            return resLoader;
        }
        /// <summary>
        /// Gives the same result as ResId.BundleName.
        /// </summary>
        private string getAssetBundleName(ResId resId)
        {
            if (resId.FirstId == UI_PACK_ID)
            {
                return resId.FirstId + "/" + resId.SecondId + ".u";
            }
            else
            {
                return resId.AssetBundleName;
            }
        }
       

        /// <summary>
        /// Loaders stay in the cache after Clear, and the UI adapters hold the same loader objects,
        /// so both see the reset state.
        /// </summary>
        public void Clear()
        {
            foreach (var resLoader in m_assetLoaderDic)
            {
                resLoader.Value.Clear();
            }
        }



    }

    /// <summary>
    /// Maps a UI ResId to one named asset in the bundle its group shares.
    /// </summary>
    public class UIResLoaderAdapter : IAssetRes
    {
        /// <summary>
        /// 配送与资源Bundle的关系下都会有多个资源，需要根据Res Id拿到实际的名字
        /// </summary>
        static Dictionary<string, string> m_bundleToNameDic = new Dictionary<string, string>();

        /// <summary>
        /// Matches the leading digits of a file name. The pattern can also match an empty string,
        /// so callers check for a non-empty value.
        /// </summary>
        static Regex NumNameReg = new Regex("^[0-9]*");

        private ResLoader m_loader;
        private string m_key;

        /// <summary>
        /// The static name table is shared by all adapters, with keys like "7/2.u_15" pointing to
        /// full asset paths. The loader must already be loaded, because parsing reads its Bundle;
        /// ResManager.LoadAsset calls Load first.
        /// </summary>
        public UIResLoaderAdapter(ResLoader loader, ResId resId)
        {
            m_loader = loader;

            // Example: loader "7/2.u" and third part 15 give "7/2.u_15".
            m_key = string.Format("{0}_{1}", loader.AssetBundleName, resId.ThirdId);

            // Each bundle's names are parsed only once, the first time one of its keys is missing
            // from the table.
            if (!m_bundleToNameDic.ContainsKey(m_key))
            {
                parseBundleToName();
            }

            if (string.IsNullOrEmpty(m_key))
            {
                Loger.LogError(string.Format("资源不存在  {0} ", resId.AssetBundleName));
            }
            else if (!m_bundleToNameDic.TryGetValue(m_key, out m_key))
            {
                Loger.LogWarning(string.Format("资源 {0}  重复了 {1}", m_key, resId.AssetBundleName));
            }
        }

        public ResLoader Loader
        {
            get { return m_loader; }
        }

        public GameObject LoadPrefab()
        {
            throw new NotImplementedException();
        }

        public void LoadPrefabAsyn(Action<GameObject> callBack)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// m_key now holds the asset path found in the constructor. When that lookup failed, the
        /// out argument set it to null, and this returns null.
        /// </summary>
        public Sprite LoadSprite()
        {
            if (string.IsNullOrEmpty(m_key))
            {
                return null;
            }
            return m_loader.Bundle.LoadAsset<Sprite>(m_key);
        }

        public RenderTexture LoadRenderTexture()
        {
            if (string.IsNullOrEmpty(m_key))
            {
                return null;
            }
            return m_loader.Bundle.LoadAsset<RenderTexture>(m_key);
        }

        public AudioClip LoadAudio()
        {
            throw new NotImplementedException();
        }

        public Texture2D LoadTexture2D()
        {
            throw new NotImplementedException();
        }

        public UnityEngine.Object LoadOther(Type type)
        {
            throw new NotImplementedException();
        }

        public T LoadAsset<T>() where T : UnityEngine.Object
        {
            throw new NotImplementedException();
        }

        public GameObject Initialize()
        {
            return m_loader.Initialize();
        }

        /// <summary>
        /// Example: "assets/ui/icons/015_sword.png" becomes "015_sword.png", which matches "015",
        /// parses to 15 and gives key "7/2.u_15". Names without leading digits are skipped, and for
        /// a repeated key the first entry is kept with a warning.
        /// </summary>
        private void parseBundleToName()
        {
            var names = m_loader.Bundle.GetAllAssetNames();
            foreach (var info in names)
            {
                var nameArr = info.Split('/');
                var tarName = nameArr[nameArr.Length - 1];
                var match = NumNameReg.Match(tarName);

                if (match.Success && match.Value != string.Empty)
                {
                    var tmpKey = string.Format("{0}_{1}", m_loader.AssetBundleName, int.Parse(match.Value));
                    if (m_bundleToNameDic.ContainsKey(tmpKey))
                    {
                        Loger.LogWarning(string.Format("parseBundleToName  {0}  重复了 {1}", tmpKey, info));
                    }
                    else
                    {
                        m_bundleToNameDic.Add(tmpKey, info);
                    }
                }
            }
        }


        /// <summary>
        /// Clears the shared loader, which affects every adapter that uses the same bundle.
        /// </summary>
        public void Clear()
        {
            m_loader.Clear();
        }

        public void InitializeAysn(Action<GameObject> callBack)
        {

        }

        public void InitializeAysn()
        {

        }

    }
}
