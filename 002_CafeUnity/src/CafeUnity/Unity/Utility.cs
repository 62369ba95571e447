/*
 * File-system helpers for a Unity app. One resolves a bundled file to a path the app can read,
 * copying it out of the package on first use on Android and iOS players. The rest wrap File and
 * Directory calls, catching any exception and logging its stack trace through Log.Debug. A caller
 * sees a failure only as a null result from the read helpers or as a file that is missing or
 * unchanged. The write helpers create the parent directory before writing.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;

namespace Cafe.Unity
{
    public static class Utility
    {
        /// <summary>
        /// Gets the path in streaming assets.
        /// </summary>
        /// <returns>The path in streaming assets.</returns>
        /// <param name="path">Dest path.</param>
        public static string GetPathInStreamingAssets(string path)
        {
            string readPath = "";

            // In the editor the streaming-assets folder is an ordinary directory, so the file is
            // read where it is and nothing is copied.
            if (Application.isEditor)
            {
                readPath = Path.Combine(Application.streamingAssetsPath, path);
            }
            else
            {
                // On players the file lives in the persistent data folder; for example
                // "landemex.db" becomes persistentDataPath followed by "/landemex.db".
                string newPath = string.Format("{0}/{1}", Application.persistentDataPath, path);

                // The copy runs only when the target is missing, so a file already in persistent
                // storage is kept as is, even if the packaged one changes.
                if (!File.Exists(newPath))
		        {
				    if (Application.platform == RuntimePlatform.Android)
				    {
					    // On Android, streaming assets sit inside the compressed package where
					    // File APIs cannot open them, so WWW fetches the bytes; the empty loop
					    // blocks the calling thread until the request is done.
					    WWW www = new WWW(Path.Combine(Application.streamingAssetsPath, path));
					    while(!www.isDone) {}
					    File.WriteAllBytes(newPath, www.bytes);
				    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
				    {
					    // On iOS, packaged streaming assets are found under the app's Raw folder,
					    // which a plain file copy can read.
					    string oriPath = Application.dataPath + "/Raw/" + path;
					    File.Copy(oriPath, newPath);
				    }
		        }

                // On other player platforms nothing is copied, so the returned path may name a
                // file that does not exist.
                readPath = newPath;
            }

            return readPath;
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <returns>The exist.</returns>
        /// <param name="filePath">File path.</param>
        public static bool IsExist(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="path">Path.</param>
        public static void CreateDirectory(string path)
        {
            // Directory.CreateDirectory also creates any missing parent folders along the path.
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Reads all bytes.
        /// </summary>
        /// <returns>The all bytes.</returns>
        /// <param name="path">Path.</param>
        public static byte[] ReadAllBytes(string path)
        {
            // A missing file, denied access or any other read error is logged and becomes a null
            // return, so callers must check for null.
            try
            {
                var data = File.ReadAllBytes(path);
                return data;
            }
            catch(Exception e)
            {
                Log.Debug(e.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Writes all bytes.
        /// </summary>
        /// <param name="path">Path.</param>
        /// <param name="data">Data.</param>
        public static void WriteAllBytes(string path, byte[] data)
        {
            try
            {
                // The parent folder is created first so the write does not fail on a path whose
                // directories are missing.
                string directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory))
                {
                    CreateDirectory(directory);
                }

                // Any existing file at the path is removed before the new bytes are written.
                if (File.Exists (path))
                {
                    File.Delete (path);
                }

                File.WriteAllBytes (path, data);
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller gets no signal that the write did not
                // happen.
                Log.Debug(e.StackTrace);
            }
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">Path.</param>
        public static void DeleteFile(string path)
        {
            try
            {
                // Deleting a missing file does nothing, so repeated calls are harmless.
                if (File.Exists (path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception e)
            {
                Log.Debug(e.StackTrace);
            }
        }

        /// <summary>
        /// Deletes the folder.
        /// </summary>
        /// <param name="path">Path.</param>
        public static void DeleteFolder(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // The recursive flag removes the folder along with all its files and
                    // subfolders.
                    Directory.Delete(path, true);
                }
            }
            catch (Exception e)
            {
                Log.Debug(e.StackTrace);
            }
        }

        /// <summary>
        /// Reads all text.
        /// </summary>
        /// <param name="path">Path.</param>
        public static string ReadAllText(string path)
        {
            // As with ReadAllBytes, any failure is logged and returns null.
            try
            {
                var retString = File.ReadAllText(path);
                return retString;
            }
            catch(Exception e)
            {
                Log.Debug(e.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Writes all text.
        /// </summary>
        /// <param name="path">Path.</param>
        /// <param name="data">Data.</param>
        public static void WriteAllText(string path, string data)
        {
            try
            {
                string directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory))
                {
                    CreateDirectory(directory);
                }

                // No delete is done first here; File.WriteAllText overwrites an existing file and
                // writes UTF-8 by default.
                File.WriteAllText(path, data);
            }
            catch (Exception e)
            {
                Log.Debug(e.StackTrace);
            }
        }
    }
}
