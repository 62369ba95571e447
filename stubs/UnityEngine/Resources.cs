// Stand-in for UnityEngine.Resources and AssetBundle: the art is not shipped, so every asset asked
// for is a blank one (a placeholder object for a prefab, an empty instance otherwise); a text asset is the file
// that ships (the project's Resources folders, and dataPath/Resources where the editor's tools write), else null.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// With no type, this stub gives a placeholder prefab; Unity loads whatever asset is at the
        /// path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            // Never null here, where Unity gives null for a path holding no asset.
            if (type != typeof(TextAsset)) return Blank(Path.GetFileNameWithoutExtension(path), type);
            foreach (var root in Roots())
            {
                var dir = Path.Combine(root, Path.GetDirectoryName(path));
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        static string[] roots;

        /// <summary>The Resources folders of the project's code (004_Assets/src), then dataPath's.</summary>
        static string[] Roots()
        {
            if (roots == null)
            {
                var src = Path.GetFullPath(Path.Combine(Application.streamingAssetsPath, "..", ".."));
                roots = Directory.Exists(src) ? Directory.GetDirectories(src, "Resources", SearchOption.AllDirectories) : new string[0];
            }
            return roots.Append(Path.Combine(Application.dataPath, "Resources")).ToArray();
        }

        /// <summary>A blank asset of the type asked for; a GameObject (or a component) is a placeholder prefab.</summary>
        internal static Object Blank(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return new Placeholder(name, true);
            if (typeof(Component).IsAssignableFrom(type)) return new Placeholder(name, true).GetComponent(type);
            var o = (Object)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type));
            o.name = name;
            return o;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        /// <summary>Runs when the operation is done: at once, as each one here is done when made.</summary>
        public event Action<AsyncOperation> completed { add { value(this); } remove { } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        string[] names;
        string file;

        /// <summary>A bundle of blank assets; its one asset is named after the file.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            // A bundle even for a missing file, where Unity gives null.
            var name = Path.GetFileNameWithoutExtension(path);
            return new AssetBundle { name = name, names = new[] { "assets/" + name + ".prefab" }, file = path };
        }

        public string[] GetAllAssetNames() { return (string[])names.Clone(); }
        /// <summary>A bundle file that ships holds its asset: a text asset's text, or a prefab's layout (one object
        /// path per line, the children the code counts or walks), made under the placeholder.</summary>
        public Object LoadAsset(string name, Type type)
        {
            // Any name gives the asset; Unity gives null for a name the bundle does not hold.
            if (names.Length == 0) return null;
            if (type == typeof(TextAsset)) return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = name } : null;
            var asset = Resources.Blank(Path.GetFileNameWithoutExtension(name), type);
            if (asset is GameObject prefab && File.Exists(file)) foreach (var line in File.ReadAllLines(file)) Make(prefab, line);
            return asset;
        }

        /// <summary>A layout line: an object path, then after '|' a UI component the object holds and its settings
        /// (member=value: a number, or a path from the object), as the prefab sets them.</summary>
        static void Make(GameObject prefab, string line)
        {
            var parts = line.Split('|');
            var at = prefab.transform.Find(parts[0]);
            if (parts.Length < 2) return;
            var words = parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var component = at.gameObject.GetComponent(typeof(AssetBundle).Assembly.GetType("UnityEngine.UI." + words[0], true));
            foreach (var setting in words.Skip(1).Select(w => w.Split('=')))
            {
                var member = component.GetType().GetProperty(setting[0]);
                member.SetValue(component, typeof(Transform).IsAssignableFrom(member.PropertyType) ? (object)at.Find(setting[1])
                    : float.Parse(setting[1], System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return new AssetBundleRequest { asset = LoadAsset<T>(name) }; }

        /// <summary>Unloads the bundle: it holds no asset after this.</summary>
        public void Unload(bool unloadAllLoadedObjects) { names = new string[0]; file = null; }
    }
}
