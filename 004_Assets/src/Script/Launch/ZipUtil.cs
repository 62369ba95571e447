/*
 * Unpacks a zip held in memory into the persistent data folder and replaces files that already
 * exist there. It logs the id only after extraction has finished without throwing.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;

namespace WelvaBex
{
    public static class ZipUtil
    {
        /// <summary>
        /// 把下载的资源 zip 解压到 persistentDataPath, 覆盖旧文件 (zipId 只用于日志; 不支持加密包)
        /// </summary>
        public static void SaveZip(string zipId, byte[] zipBytes, string password)
        {
            using (var archive = new ZipArchive(new MemoryStream(zipBytes)))
            {
                archive.ExtractToDirectory(Application.persistentDataPath, true);
            }
            Debug.Log("unzip " + zipId);
        }
    }
}
