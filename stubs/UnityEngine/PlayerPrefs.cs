// Stand-in for UnityEngine.PlayerPrefs: key/value settings kept in prefs.json under Application.dataRoot.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps settings in a JSON file under Application.dataRoot, reloads them when that root
    /// changes, and rewrites the whole file on every Set, unlike Unity, which keeps them in
    /// platform storage and writes them on Save or quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string Path { get { return System.IO.Path.Combine(Application.dataRoot, "prefs.json"); } }

        /// <summary>The settings of the current data root (read again when the root changes).</summary>
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == Path) return values;
                loadedFrom = Path;
                values = File.Exists(loadedFrom)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                    : new Dictionary<string, string>();
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.dataRoot);
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
        }

        static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key) ?? ""; }
        public static bool HasKey(string key) { return Get(key) != null; }

        /// <summary>Values are written as they are set.</summary>
        public static void Save() { }

        public static int GetInt(string key)
        {
            int v;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        public static float GetFloat(string key)
        {
            float v;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
        }
    }
}
