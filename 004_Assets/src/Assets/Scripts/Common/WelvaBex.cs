#if UNITY_ANDROID
#endif
using UnityEngine;
using System.Security.Cryptography;
using WelvaBex.Managers.Res;
using WelvaBex.Util;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace WelvaBex
{
    public class GameCfg
    {

        /// <summary>
        /// 游戏运行环境设置
        /// </summary>
        public static GameCfgDefine.GameMode GameMode = GameCfgDefine.GameMode.Editor;
    }

    /// <summary>
    /// 游戏配置
    /// </summary>
    public static class WelvaBexDefine
    {
        /// <summary>
        /// 是否开启登陆调试
        /// </summary>
        public static bool DebugLogin = false;

        /// <summary>
        /// 是否显示GM面板
        /// </summary>
        public static bool ShowGM = false;

    }

    public static class Utility
    {
        /// <summary>
        /// StreamingAssets 目录 (资源包与配置)
        /// </summary>
        public static string streamingAssetsPath
        {
            get { return Application.streamingAssetsPath; }
        }

        /// <summary>
        /// 资源包里的材质丢了着色器引用时按名字重新找回
        /// </summary>
        public static void BugFixedShaderLost(GameObject go)
        {
            foreach (var renderer in go.GetComponentsInChildren<Renderer>(true))
            {
                var material = renderer.material;
                if (material.shader != null)
                    material.shader = Shader.Find(material.shader.name);
            }
        }

        public static string GetPathInStreamingAssets(string path)
        {
            return Cafe.Unity.Utility.GetPathInStreamingAssets(path);
        }

        public static T GetLevelXmlData<T>(string xmlName, string path2 = "")
        {
            return LevelDataManager.Instance.GetLevelXmlData<T>(xmlName, path2);
        }

        public static T LoadXml<T>(string path)
        {
            return Cafe.Utility.LoadXml<T>(path);
        }

        public static void SaveXml<T>(string path, T value)
        {
            Cafe.Utility.SaveXml<T>(path, value);
        }

        public static T LoadXmlText<T>(string text)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (var reader = new System.IO.StringReader(text))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
