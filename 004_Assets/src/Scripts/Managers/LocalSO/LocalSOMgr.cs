/*
 * A thin layer over PlayerPrefs that stores booleans as the integers 1 and 0.
 */
using UnityEngine;

namespace WelvaBex.Managers.LocalSO
{
    /// <summary>
    /// 本地存储 (键如 "SettingSO.BgMusicKey"), 布尔值存为 1/0
    /// </summary>
    public class LocalSOMgr
    {
        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public bool GetBool(string key)
        {
            // Only a stored 1 reads as true. A missing key reads 0 from PlayerPrefs, so it gives
            // false, as any other number would.
            return PlayerPrefs.GetInt(key) == 1;
        }

        public int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
